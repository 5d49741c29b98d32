/*
 * Reads tickets and cards on a Co460 device through its own transport and sensors and an attached
 * BLL4 unit, and updates the BLL4 firmware. A read first polls the sensors until a ticket shows up
 * or the timeout expires, then settles on a source position. It then reads raw card data while
 * holding the BaseDevice.Synchronizer monitor, optionally adds decoded files, FreeSpace and an
 * online ID, and wraps the data into a DataCarrierReadResult. Read attempts are repeated on read
 * errors, after which the public read methods update the production context, optionally eject the
 * ticket, and wrap BLL4 and Co460 exceptions into a DeviceException with DataCarrierReadError. The
 * firmware update holds the same synchronizer, brackets the download with DownloadNotifyEventArgs
 * notifications, and then reapplies the active configuration and refreshes version information.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Communications;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Public class which implements the <see cref="Device"/> interface.
    /// </summary>
    public partial class Co460DeviceSO     : DeviceSO, ICo460Extension, IDataCarrierReaderAsync, ITicketPrinter, ITicketEraser, ITicketPositioner, ITicketProducer, ITicketPrinterDevice, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter2, ITicketProducer2, ITicketTransporter, ITicketDetector, ICleanable, IUpdatable, IDrawer, IRFIDReader, IBll4Configurator
    {
        #region Firmware update
        /// <summary>
        /// Internal firmware update method for BLL4.
        /// </summary>
        /// <param name="fileName"></param>
        private void UpdateFirmwareBll4(string fileName)
        {
            // Null and empty file names are both reported as ArgumentNullException, and a missing
            // file is rejected before the device is locked or any notification is sent.
            if (string.IsNullOrEmpty(fileName)) { throw new ArgumentNullException(nameof(fileName)); }
            if (!System.IO.File.Exists(fileName)) { throw new System.IO.FileNotFoundException("firmware file not found", fileName); }
            Trace.Write("Co460DeviceSO.UpdateFirmwareBll4() entered", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            // Version information is traced here and again after the locked block, so a successful
            // update leaves before and after values in the trace; when the update throws, only the
            // before values appear.
            DeviceHelper.TraceDeviceVersionInfo(_theDevice.Bll4Device, System.Diagnostics.TraceLevel.Info, "Co460", "CDL");
            Trace.Write("Applying firmware file " + System.IO.Path.GetFileName(fileName), System.Diagnostics.TraceLevel.Info, "Co460", "CDL");
            // The locker is built over the same BaseDevice.Synchronizer object that the read
            // methods below lock with Monitor.Enter. CheckLock is handed a DeviceBusy exception
            // for the case where that lock is not obtained.
            using (var locker = new ObjectLocker(BaseDevice.Synchronizer, 10000))
            {
                locker.CheckLock(new DeviceException(DeviceErrorCode.DeviceBusy));
                try
                {
                    // Subscribers receive the states in this order: Enter with 100, Download with
                    // 100, Reconnect with 0 and then with 100, and Exit with 100. Download and
                    // Exit are sent from finally blocks, so they also arrive when a step fails.
                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100));

                    // Let the clients react to the state change event
                    System.Threading.Thread.Sleep(100);

                    // Perform firmware download
                    try
                    {
                        // Device firmware 7.x, or 3.x with a minor of 2 or above, goes through
                        // _theDevice.UpdateFirmwareBll4. Any other version, for example 3.1 or
                        // 6.0, calls UpdateFirmware on the Bll4Device directly.
                        if (_theDevice.Version.Major == 7 && _theDevice.Version.Minor >= 0)
                        {
                            _theDevice.UpdateFirmwareBll4(fileName);
                        }
                        else if (_theDevice.Version.Major == 3 && _theDevice.Version.Minor >= 2)
                        {
                            _theDevice.UpdateFirmwareBll4(fileName);
                        }
                        else
                        {
                            _theDevice.Bll4Device.UpdateFirmware(fileName);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure on either download path is traced and rethrown as
                        // FirmwareDownloadFailed with the original as inner exception. The finally
                        // below still sends the Download notification, and the reconnect step is
                        // skipped.
                        Trace.WriteException("Error during BLL4 firmware update!", e, "Co460", "CDL");

                        // throw a more meaningful exception
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, e);
                    }
                    finally
                    {
                        // Inform the subscribers the firmware download is finished
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100));
                    }

                    // Our device is connected to the device manager so we don't need to create a new one.
                    // The firmware download shall not have resetted the device so we must reconnect 
                    // by calling functions from our device's firmware (as opposed to functions in BLL4).
                    try
                    {
                        // Reconnect is announced at 0 before the work and at 100 in the finally,
                        // so listeners get the closing Reconnect notification whether or not
                        // reapplying the configuration succeeds.
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0));

                        // Let the clients react to the state change event
                        System.Threading.Thread.Sleep(1);

                        // The active configuration is pushed to the device again only when one
                        // exists; without one, only the version information is refreshed.
                        DeviceConfig configData = base.ActiveConfig;
                        if (configData != null)
                        {
                            ApplyConfig(configData);
                        }
                        // A failure while refreshing version information is handled like a
                        // configuration failure: it is traced and reported as
                        // FirmwareDownloadFailed.
                        _theDevice.RefreshVersionInformation();

                    }
                    catch (Exception e)
                    {
                        Trace.WriteException("Error during reconnect after firmware update!", e, "Co460", "CDL");

                        // throw a more meaningful exception
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, e);
                    }
                    finally
                    {
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100));
                    }

                }
                finally
                {
                    // Exit is sent on every path out of the try, including a failed download or
                    // reconnect, and is followed by a 100 ms pause before any exception leaves the
                    // locked block.
                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100));
                    System.Threading.Thread.Sleep(100);
                }

                // Boldly transition to the OffOrOffline and Online power state.
                if (ActiveConfig != null && ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
                {
                    // Only when the active configuration asks for it, the power state goes to
                    // OffOrOffline and, 100 ms later, to Online, still inside the locked block. An
                    // exception from the update skips this step and the trace lines after the
                    // block.
                    SetPowerState(PowerState.OffOrOffline);
                    System.Threading.Thread.Sleep(100);
                    SetPowerState(PowerState.Online);
                }

            }

            Trace.Write("Co460DeviceSO.UpdateFirmwareBll4() finished", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            Trace.Write("Co460DeviceSO.UpdateFirmwareBll4() - Firmware update OK!", System.Diagnostics.TraceLevel.Info, "Co460", "CDL");
            DeviceHelper.TraceDeviceVersionInfo(_theDevice.Bll4Device, System.Diagnostics.TraceLevel.Info, "Co460", "CDL");
        }
        #endregion

        #region implements ICo460Extension
        /// <summary>
        /// Obsolete: do not use this!
        /// </summary>
        [Obsolete("do not use this event")]
        public event EventHandler<FirmwareUpdateChangedEventArgs> FirmwareUpdateChanged
        {
            add { an += value; }
            remove { an -= value; }
        }

        #endregion


        /// <summary>
        /// Polls until a ticket is seen or scanTimeout expires, and returns which of the requested
        /// sensors apply, or None on timeout. Each pass checks the external antenna before the
        /// internal read position, so when both could report a ticket in the same pass the external
        /// antenna wins.
        /// </summary>
        private Co460.SensorFlags ScanSensors(Co460.SensorFlags readUnit, int scanTimeout)
        {
            var sensorFlags = Co460.SensorFlags.None;
            // Splits the request in two: the external antenna is queried through BLL4, and every
            // other requested flag depends on the transport's card positions.
            var noExternalUnitFlags = readUnit & ~Co460.SensorFlags.ExternalBllAntenna;
            var externalUnitFlags = readUnit & Co460.SensorFlags.ExternalBllAntenna;
            var start = DateTime.Now;

            do
            {
                if (externalUnitFlags != 0)
                {
                    var card = _bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna);
                    if (card == true)
                    {
                        // Wir nehmen hier die external Antenne
                        var cardPosition = _theDevice.GetCardPositions();

                        // An external detection counts only when the transport reports no card at
                        // the read position and none at the slot, so a card held inside the device
                        // and seen by the external antenna is not taken as external.
                        if (cardPosition.ReadPos == Co460.TransportPosition.Unknown && cardPosition.Slot == Co460.TransportPosition.Unknown)
                        {
                            sensorFlags = Co460.SensorFlags.ExternalBllAntenna;
                            break;
                        }
                    }
                }

                if (noExternalUnitFlags != 0)
                {
                    var cardPosition = _theDevice.GetCardPositions();

                    // Once a ticket is in the read position, the result is exactly the requested
                    // internal flags, without the external bit. Example: readUnit
                    // MagneticReader|ExternalBllAntenna with the external antenna empty and a
                    // ticket at the read position yields MagneticReader.
                    if (Co460.CardPositions.IsTicketInReadPosition(cardPosition))
                    {
                        if ((readUnit & Co460.SensorFlags.InternalBllAntenna) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.InternalBllAntenna;
                        }

                        if ((readUnit & Co460.SensorFlags.MagneticReader) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.MagneticReader;
                        }

                        if ((readUnit & Co460.SensorFlags.CrossWiseBarcodeReader) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.CrossWiseBarcodeReader;
                        }

                        if ((readUnit & Co460.SensorFlags.LengthWiseBarcodeReader) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.LengthWiseBarcodeReader;
                        }
                        break;
                    }
                }

                // The pause between passes is 25 ms. The do/while makes at least one pass even if
                // scanTimeout has already run out, and with a 1000 ms timeout and fast device
                // calls it polls roughly forty times.
                System.Threading.Thread.Sleep(25);
            }
            while (!TimeHelper.IsTimeExpired(start, scanTimeout));

            // None here means nothing matched before the timeout, which ReadDataCarrier turns into
            // NoTicket.
            return sensorFlags;
        }

        /// <summary>
        /// Like the overload above, but also reports where the ticket is: External, Internal, Slot,
        /// or the given source position itself.
        /// </summary>
        private Co460DeviceSO.ScanResult ScanSensors(Co460.TransportPosition sourcePos, Co460.SensorFlags readUnit, int scanTimeout)
        {
            var scanResult = new ScanResult(Co460.SensorFlags.None, Co460.TransportPosition.Unknown);
            var noExternalUnitFlags = readUnit & ~Co460.SensorFlags.ExternalBllAntenna;
            var externalUnitFlags = readUnit & Co460.SensorFlags.ExternalBllAntenna;

            // For card tower and leporello sources the external antenna is never scanned, even if
            // readUnit requests it.
            if (sourcePos == Co460.TransportPosition.CardTower1 || sourcePos == Co460.TransportPosition.CardTower2 || sourcePos == Co460.TransportPosition.CardTower3 || sourcePos == Co460.TransportPosition.Leporello1 || sourcePos == Co460.TransportPosition.Leporello2)
            {
                externalUnitFlags = Co460.SensorFlags.None;
            }

            var start = DateTime.Now;

            do
            {
                // If only ExternalBllAntenna is requested and the source is a tower or leporello,
                // both flag sets are empty here. No check runs, and the loop just sleeps until the
                // timeout and returns None with Unknown.
                if (externalUnitFlags != 0)
                {
                    var card = _bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna);
                    if (card == true)
                    {
                        // Wir nehmen hier die external Antenne
                        var cardPosition = _theDevice.GetCardPositions();

                        if (cardPosition.ReadPos == Co460.TransportPosition.Unknown && cardPosition.Slot == Co460.TransportPosition.Unknown)
                        {
                            scanResult = new ScanResult(Co460.SensorFlags.ExternalBllAntenna, Co460.TransportPosition.External);
                            break;
                        }
                    }
                }

                if (noExternalUnitFlags != 0)
                {
                    var cardPosition = _theDevice.GetCardPositions();

                    if (Co460.CardPositions.IsTicketInReadPosition(cardPosition))
                    {
                        var sensorFlags = Co460.SensorFlags.None;

                        if ((readUnit & Co460.SensorFlags.InternalBllAntenna) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.InternalBllAntenna;
                        }

                        if ((readUnit & Co460.SensorFlags.MagneticReader) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.MagneticReader;
                        }

                        if ((readUnit & Co460.SensorFlags.CrossWiseBarcodeReader) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.CrossWiseBarcodeReader;
                        }

                        if ((readUnit & Co460.SensorFlags.LengthWiseBarcodeReader) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.LengthWiseBarcodeReader;
                        }

                        // A ticket at the read position is reported as Internal, whatever source
                        // position was passed in.
                        scanResult = new ScanResult(sensorFlags, Co460.TransportPosition.Internal);
                        break;
                    }

                    // A Slot source keeps polling until the ticket is in the slot position. Any
                    // other source returns on the first pass that reaches this point, using its
                    // own position and without waiting for a card. Example: CardTower2 with
                    // MagneticReader and no ticket at the read position returns MagneticReader and
                    // CardTower2 at once, and ReadCardData feeds the card later.
                    if (sourcePos == Co460.TransportPosition.Slot)
                    {
                        if (Co460.CardPositions.IsTicketInSlotPosition(cardPosition))
                        {
                            var sensorFlags = Co460.SensorFlags.None;

                            if ((readUnit & Co460.SensorFlags.InternalBllAntenna) != 0)
                            {
                                sensorFlags |= Co460.SensorFlags.InternalBllAntenna;
                            }

                            if ((readUnit & Co460.SensorFlags.MagneticReader) != 0)
                            {
                                sensorFlags |= Co460.SensorFlags.MagneticReader;
                            }

                            if ((readUnit & Co460.SensorFlags.CrossWiseBarcodeReader) != 0)
                            {
                                sensorFlags |= Co460.SensorFlags.CrossWiseBarcodeReader;
                            }

                            if ((readUnit & Co460.SensorFlags.LengthWiseBarcodeReader) != 0)
                            {
                                sensorFlags |= Co460.SensorFlags.LengthWiseBarcodeReader;
                            }

                            scanResult = new ScanResult(sensorFlags, Co460.TransportPosition.Slot);
                            break;
                        }
                    }
                    else
                    {
                        var sensorFlags = Co460.SensorFlags.None;

                        if ((readUnit & Co460.SensorFlags.InternalBllAntenna) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.InternalBllAntenna;
                        }

                        if ((readUnit & Co460.SensorFlags.MagneticReader) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.MagneticReader;
                        }

                        if ((readUnit & Co460.SensorFlags.CrossWiseBarcodeReader) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.CrossWiseBarcodeReader;
                        }

                        if ((readUnit & Co460.SensorFlags.LengthWiseBarcodeReader) != 0)
                        {
                            sensorFlags |= Co460.SensorFlags.LengthWiseBarcodeReader;
                        }

                        scanResult = new ScanResult(sensorFlags, sourcePos);
                        break;
                    }
                }

                System.Threading.Thread.Sleep(25);
            }
            while (!TimeHelper.IsTimeExpired(start, scanTimeout));

            // The default None with Unknown is returned on timeout, and the caller turns it into
            // NoTicket.
            return scanResult;
        }

        #region IDataCarrierReader Members

        /// <summary>
        /// Maps the single antenna position to a BLL4 read unit and asks BLL4 directly. It does not
        /// scan, transport or take the synchronizer lock.
        /// </summary>
        public bool IsDataCarrierPresent(TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition antenna)
        {
            bool cardPresent = false;

            var readUnit = GetBll4ReadUnit(new TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition[] { antenna });
            cardPresent = _bll4DataCarrierAccess.IsDataCarrierPresent(readUnit);

            return cardPresent;
        }

        /// <summary>
        /// Reads a ticket that is already presented, without feeding one. It scans the sensors,
        /// reads with retries, updates the production context and optionally ejects, and it wraps
        /// BLL4 and Co460 exceptions into DataCarrierReadError.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            if (readParams == null) { throw new ArgumentNullException(nameof(readParams)); }
            // A null ReadPositions array is reported as ArgumentNullException, an empty one as
            // ArgumentException; both are checked before any trace or device access.
            if (readParams.ReadPositions == null) { throw new ArgumentNullException(nameof(readParams), "the array of read positions must not be null!"); }
            if (readParams.ReadPositions.Length == 0) { throw new ArgumentException("The length of the read position array in the readParams must not be 0!", nameof(readParams)); }

            Trace.Write("Co460DeviceSO.ReadDataCarrier() entered", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            var readResult = (DataCarrierReadResult)null;
            var start = DateTime.Now;

            try
            {
                // RetriesOnError is used as the total number of attempts in the retry loops: 1
                // reads once, and 3 reads up to three times.
                int retryCountMax = readParams.RetriesOnError;
                // No feed options are used in this overload, because there is no source to
                // transport from.
                var co460FeedOptions = Co460.TransportOptions.None;
                var co460SensorFlags = GetCo460SensorFlags(readParams, MyActiveConfig);
                // The position-less ScanSensors overload is used here, so the scan waits for a
                // ticket at the read position or on the external antenna.
                var scanResult = ScanSensors(co460SensorFlags, timeout);
                if (scanResult == Co460.SensorFlags.None)
                {
                    throw new DeviceException(DeviceErrorCode.NoTicket);
                }
                // Only a scan result that is exactly ExternalBllAntenna maps to External. Any
                // combination of internal flags reads at Internal.
                var sourcePos = Co460.TransportPosition.Internal;

                if (scanResult == Co460.SensorFlags.ExternalBllAntenna)
                {
                    sourcePos = Co460.TransportPosition.External;
                }

                // The secure flags are derived once and used for every retry.
                var bll4SecureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                var result = (DataCarrierReadResult)null;

                // Serial-number-only reads skip the technology mapping and the decoding of TorvoZo
                // and FreeSpace files.
                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                {
                    var bll4ReadFlags = GetBll4ReadFlags(readParams);

                    result = ReadDataCarrierSerialNumberOnly(sourcePos, co460FeedOptions, scanResult, bll4ReadFlags, bll4SecureFlags, retryCountMax);
                }
                else
                {
                    var bll4Technology = GetBll4Technology(readParams.Technology);
                    var bll4ReadFlags = GetBll4ReadFlags(readParams);

                    result = ReadDataCarrierStandard(sourcePos, co460FeedOptions, scanResult, bll4Technology, bll4ReadFlags, bll4SecureFlags, retryCountMax);
                }


                //--PRODUCTION-CONTEXT-----------

                var prodContext = ProductionContext;

                if (prodContext != null)
                {
                    // The production context records Internal when the card was read at position
                    // A2 and External for any other position, together with sensor flags derived
                    // from that read position.
                    prodContext.CurrentPosition = result.DataCarrier.ReadPosition == DataCarrierReadWritePosition.A2 ? Co460.TransportPosition.Internal : Co460.TransportPosition.External;
                    prodContext.Sensorflags = GetCo460SensorFlags(result.DataCarrier.ReadPosition);
                }

                //-------------------------------

                //--EJECT------------------------

                SilentEject(readParams.Eject);

                //-------------------------------
                readResult = result;
            }
            catch (Bll4DeviceException e)
            {
                // BLL4 and Co460 exceptions are wrapped as DataCarrierReadError. Other
                // DeviceExceptions, such as the NoTicket thrown above, propagate unchanged.
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, e);
            }
            catch (Co460DeviceException e)
            {
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, e);
            }
            finally
            {
                // The elapsed time is traced on success and on failure, and it includes the sensor
                // scan wait.
                var elapsed = DateTime.Now - start;
                Trace.Write("Co460DeviceSO.ReadDataCarrier() finished - elapsed " + elapsed.TotalMilliseconds.ToString(), System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            }

            return readResult;
        }

        #endregion

        #region IDataCarrierReader2 Members

        /// <summary>
        /// Variant that can feed a ticket from a source position before reading. It also reports
        /// ticket jam state and leporello removal around the read.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            if (feedParams == null) { throw new ArgumentNullException(nameof(feedParams)); }
            if (readParams == null) { throw new ArgumentNullException(nameof(readParams)); }
            if (readParams.ReadPositions.Length == 0)
            {
                throw new ArgumentException("The length of the read position array in the readParams must not be 0!", nameof(readParams));
            }

            Trace.Write("Co460DeviceSO.ReadDataCarrier() entered", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            var readResult = (DataCarrierReadResult)null;
            var start = DateTime.Now;

            try
            {
                var prodContext = ProductionContext;
                int retryCountMax = readParams.RetriesOnError;
                var co460FeedOptions = GetCo460TransportOptions(feedParams.FeedOptions);
                var sourcePos = Co460.TransportPosition.Internal;
                // With Peek the source stays Internal, so the ticket is read where it already is
                // instead of being fed from a tower, leporello or slot.
                if (feedParams.FeedPosition != TransportPosition.Peek)
                {
                    sourcePos = GetCo460SourcePosition(feedParams.FeedPosition);
                }

                var co460SensorFlags = GetCo460SensorFlags(readParams, MyActiveConfig);

                // This scan uses the source position: towers and leporellos return immediately,
                // Slot waits for the slot sensor, and the external antenna is considered only for
                // other sources.
                var scanResult = ScanSensors(sourcePos, co460SensorFlags, timeout);

                if (scanResult.Sensors == Co460.SensorFlags.None)
                {
                    throw new DeviceException(DeviceErrorCode.NoTicket);
                }

                var sensorFlags = scanResult.Sensors;
                // The source position is replaced by where the scan actually found the ticket. For
                // example, a Slot request whose ticket is already at the read position continues
                // as Internal.
                sourcePos = scanResult.SourcePosition;

                var bll4SecureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                var result = (DataCarrierReadResult)null;

                // mache es SN only
                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                {
                    var bll4ReadFlags = GetBll4ReadFlags(readParams);

                    // The feed options matter only when sourcePos is a tower or leporello, where
                    // ReadCardData transports the card first.
                    result = ReadDataCarrierSerialNumberOnly(sourcePos, co460FeedOptions, sensorFlags, bll4ReadFlags, bll4SecureFlags, retryCountMax);
                }
                else
                {
                    var bll4Technology = GetBll4Technology(readParams.Technology);
                    var bll4ReadFlags = GetBll4ReadFlags(readParams);

                    result = ReadDataCarrierStandard(sourcePos, co460FeedOptions, sensorFlags, bll4Technology, bll4ReadFlags, bll4SecureFlags, retryCountMax);
                }

                
                //--PRODUCTION-CONTEXT-----------

                if (prodContext != null)
                {
                    prodContext.CurrentPosition = result.DataCarrier.ReadPosition == DataCarrierReadWritePosition.A2 ? Co460.TransportPosition.Internal : Co460.TransportPosition.External;
                    prodContext.Sensorflags = GetCo460SensorFlags(result.DataCarrier.ReadPosition);
                }

                //-------------------------------

                //--EJECT------------------------

                SilentEject(readParams.Eject);

                //-------------------------------

                HandleTicketJamError(null);
                readResult = result;
            }
            catch (Bll4DeviceException e)
            {
                // HandleTicketJamError is called with null after a successful read and with the
                // caught exception on each failure path, before the exception leaves.
                HandleTicketJamError(e);
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, e);
            }
            catch (Co460DeviceException e)
            {
                HandleTicketJamError(e);
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, e);
            }
            catch (DeviceException e)
            {
                // Plain DeviceExceptions, including NoTicket from the scan and errors passed
                // through by the retry loop, are reported for jam handling and then rethrown
                // unchanged.
                HandleTicketJamError(e);
                throw;
            }
            finally
            {
                // The leporello check runs with the requested feed position on success and on
                // failure, before the elapsed time is traced.
                RaiseTicketRemovedEventOnEmptyLeporello(feedParams.FeedPosition);
                var elapsed = DateTime.Now - start;
                Trace.Write("Co460DeviceSO.ReadDataCarrier() finished - elapsed " + elapsed.TotalMilliseconds.ToString(), System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            }
            return readResult;
        }

        #endregion

        /// <summary>
        /// Produces the raw card data. It transports the card to Internal first when it comes from
        /// a tower or leporello, and it reads in place for every other position.
        /// </summary>
        private PhysicalCardDataCollection ReadCardData(Co460.TransportPosition sourcePos, Co460.TransportOptions feedOptions, Co460.SensorFlags sensorFlags, Bll4.ReadFlags bll4ReadOptions)
        {
            PhysicalCardDataCollection cardDatas = null;
            if (sourcePos == Co460.TransportPosition.CardTower1 || sourcePos == Co460.TransportPosition.CardTower2 || sourcePos == Co460.TransportPosition.CardTower3 ||
            sourcePos == Co460.TransportPosition.Leporello1 || sourcePos == Co460.TransportPosition.Leporello2)
            {
                if (sourcePos == Co460.TransportPosition.Leporello1 || sourcePos == Co460.TransportPosition.Leporello2)
                {
                    // Leporello sources add CutOneCard to the caller's feed options, so only a
                    // single card is transported.
                    feedOptions = feedOptions | Co460.TransportOptions.CutOneCard;
                }

                // After the transport, the card is read at Internal instead of at the original
                // source position.
                _theDevice.Transport(sourcePos, Co460.TransportPosition.Internal, feedOptions);
                // This is an exact comparison: only InternalBllAntenna on its own reads through
                // BLL4's Internal unit. A combination such as InternalBllAntenna|MagneticReader
                // reads through the device at Internal.
                if (sensorFlags == Co460.SensorFlags.InternalBllAntenna)
                {
                    // The antenna is directly connected to the BLL4, we MUST solely use the BLL4.ReadUnit.Internal to DataCarrierReadWritePosition the read. 
                    cardDatas = _bll4DataCarrierAccess.ReadCardData(Bll4.ReadUnit.Internal, bll4ReadOptions);
                }
                else
                {
                    cardDatas = _theDevice.ReadCardData(Co460.TransportPosition.Internal, sensorFlags, bll4ReadOptions);
                }
            }
            else
            {
                // Internal, External, Slot and any other non-feed position are read where the card
                // is, with the full sensor flags.
                cardDatas = _theDevice.ReadCardData(sourcePos, sensorFlags, bll4ReadOptions);
            }

            return cardDatas;
        }


        /// <summary>
        /// Builds the result in a fixed order: the decoded TorvoZo files, then FreeSpace, then each
        /// raw file from cardDatas not already present. cardDatas must not be null.
        /// </summary>
        private PhysicalCardDataCollection ReadCardData(Bll4.Technology bll4Technology, Co460.SensorFlags sensorFlags, PhysicalCardDataCollection cardDatas)
        {
            if (cardDatas == null) { throw new ArgumentNullException(nameof(cardDatas)); }

            var result = new PhysicalCardDataCollection();

            // TorvoZo-decoded files come from the device's decoding of the raw collection and are
            // placed first in the result.
            if ((bll4Technology & Bll4.Technology.TorvoZo) != 0)
            {
                var skiCardDatas = _theDevice.ReadCardData(cardDatas);
                result.AddRange(skiCardDatas);
            }

            if ((bll4Technology & Bll4.Technology.FreeSpace) != 0)
            {
                // firstly read the Directory if available, if not we can't read the FreeSpace
                var directoryFile = Co460PhysicalCardDataHelper.CardDataListExtractBllDirectory(cardDatas);
                // Without a directory file no FreeSpace read is attempted, and the result simply
                // lacks FreeSpace.
                if (directoryFile != null)
                {
                    try
                    {
                        PhysicalCardDataCollection freeSpace = null;
                        // The first ReadFreeSpace call uses the directory's chip ID, serial number
                        // and read unit. Its collection is passed to the second call, and only the
                        // second result is added.
                        freeSpace = _theDevice.Bll4Device.ReadFreeSpace(directoryFile.ChipId, directoryFile.SerialNumber, directoryFile.ReadUnit);
                        freeSpace = _theDevice.Bll4Device.ReadFreeSpace(freeSpace);
                        result.AddRange(freeSpace);
                    }
                    catch (Bll4DeviceException e)
                    {
                        // These three BLL4 error codes mean that FreeSpace is missing or unusable,
                        // so the read goes on without it. Any other BLL4 error aborts the read.
                        if (e.Bll4ErrorCode == Bll4.ApduInternal.Bll4ErrorCode.UnknownFileId ||
                            e.Bll4ErrorCode == Bll4.ApduInternal.Bll4ErrorCode.FreeSpaceTemporarilyUnusable || e.Bll4ErrorCode == Bll4.ApduInternal.Bll4ErrorCode.FreeSpaceWriteReserved)
                        {
                            // do not add free space in case it does not exists or is unusable
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }

            // add all other files to the result
            foreach (PhysicalCardData file in cardDatas)
            {
                // Raw files are appended in their original order after the decoded entries,
                // skipping any that the collection's Contains already reports as present.
                if (!result.Contains(file))
                {
                    result.Add(file);
                }
            }



            return result;
        }

        /// <summary>
        /// Internal method for reading data carriers in standard mode.
        /// </summary>
        /// <param name="sourcePos"></param>
        /// <param name="co460FeedOptions"></param>
        /// <param name="co460SensorFlags"></param>
        /// <param name="bll4Technology"></param>
        /// <param name="bll4ReadFlags"></param>
        /// <param name="bll4SecureFlags"></param>
        /// <param name="retryCountMax"></param>
        /// <returns></returns>
        private DataCarrierReadResult ReadDataCarrierStandard(Co460.TransportPosition sourcePos, Co460.TransportOptions co460FeedOptions, Co460.SensorFlags co460SensorFlags,
                                                              Bll4.Technology bll4Technology, Bll4.ReadFlags bll4ReadFlags, Bll4.SecureFlags bll4SecureFlags, int retryCountMax)
        {
            // Calls ReadDataCarrierStandardImpl up to retryCountMax times. It retries only BLL4
            // ReadError and the DeviceErrors DataCarrierReadError and TicketWithoutCoding, and
            // rethrows every other exception at once.
            var result = new DataCarrierReadResult();
            var exception = (Exception)null;
            var curSourcePos = sourcePos;
            // With retryCountMax of 0 or less the loop never runs, no device access happens, and
            // the empty result created above is returned.
            for (var retries = 0; retries < retryCountMax; retries++)
            {
                try
                {
                    exception = null;
                    result = ReadDataCarrierStandardImpl(curSourcePos, co460FeedOptions, co460SensorFlags, bll4Technology, bll4ReadFlags, bll4SecureFlags);
                }
                catch (Bll4DeviceException e)
                {
                    if (e.Bll4ErrorCode == Bll4ErrorCode.ReadError)
                    {
                        // Retries read at Internal unless the original source was External. A
                        // tower or leporello source is therefore not transported again, and the
                        // retry reads where the first attempt was to have left the card.
                        curSourcePos = Co460.TransportPosition.Internal;
                        if (sourcePos == Co460.TransportPosition.External) { curSourcePos = Co460.TransportPosition.External; }
                        System.Threading.Thread.Sleep(20);
                        exception = e;
                    }
                    else
                    {
                        throw;
                    }
                    // The 20 ms pause before the next attempt gives the hardware time. Only the
                    // latest exception is kept, and it is cleared at the start of each attempt.
                    continue;
                }
                catch (DeviceException e)
                {
                    if (e.Error == DeviceErrorCode.DataCarrierReadError || e.Error == DeviceErrorCode.TicketWithoutCoding)
                    {
                        curSourcePos = Co460.TransportPosition.Internal;
                        if (sourcePos == Co460.TransportPosition.External) { curSourcePos = Co460.TransportPosition.External; }
                        System.Threading.Thread.Sleep(20);
                        exception = e;
                    }
                    else
                    {
                        throw;
                    }
                    continue;
                }

                // read was ok: leave the read loop
                break;
            }

            // The exception is thrown only if the last attempt failed. Example: with 3 attempts
            // where the first two fail with ReadError and the third succeeds, the third result is
            // returned.
            if (exception != null)
            {
                throw exception;
            }

            return result;
        }

        private DataCarrierReadResult ReadDataCarrierStandardImpl(Co460.TransportPosition sourcePos, Co460.TransportOptions co460FeedOptions, Co460.SensorFlags co460SensorFlags,
                                                              Bll4.Technology bll4Technology, Bll4.ReadFlags bll4ReadOptions, Bll4.SecureFlags bll4SecureFlags)
        {
            // lockTaken is passed by reference to Monitor.Enter, so the finally releases the
            // monitor only if it was really acquired, even when Enter itself throws.
            var lockTaken = false;
            try
            {
                
                var result = new DataCarrierReadResult();
                // The monitor is held for the whole read, so transport, card read, FreeSpace and
                // online ID reads do not interleave with other users of BaseDevice.Synchronizer,
                // such as the firmware update.
                System.Threading.Monitor.Enter(BaseDevice.Synchronizer, ref lockTaken);
                
                PhysicalCardDataCollection cardDatas = null;
                
                cardDatas = ReadCardData(sourcePos, co460FeedOptions, co460SensorFlags, bll4ReadOptions);
                // The raw collection from the first call is replaced by the ordered collection:
                // decoded files, then FreeSpace, then the remaining raw files.
                cardDatas = ReadCardData(bll4Technology, co460SensorFlags, cardDatas);
            
                // if the cardDatas contains a complete directory add the card's OnlineId to the
                // read result
                if (Co460PhysicalCardDataHelper.CardDataListContainsBllDirectory(cardDatas) ||
                    Co460PhysicalCardDataHelper.CardDataListContainsBllLayer(cardDatas))
                {
                    // The online ID read mode follows the secure flags: Convenient alone reads
                    // convenient, Secure alone reads secure, and both together read All. With
                    // neither flag set, no online ID is read.
                    var readUnit = GetBll4ReadUnit(co460SensorFlags);
                    Bll4.OnlineId onlineId = null;

                    // In case the DataCarrierReadWritePosition shall be done convenient only:
                    // - Overwrite previous BRS flags.
                    // - Force ReadFlags to convenient.
                    if ((bll4SecureFlags & Bll4.SecureFlags.Convenient) != 0 && (bll4SecureFlags & Bll4.SecureFlags.Secure) == 0)
                    {
                        // Use convenient DataCarrierReadWritePosition only
                        onlineId = _bll4DataCarrierAccess.ReadOnlineId(readUnit, Bll4.OnlineIdReadFlags.Convenient);
                    }
                    // In case the DataCarrierReadWritePosition shall be done secure only:
                    // - Overwrite previous BRS flags.
                    // - Add bll4Flags SecureReadOnly.
                    else if ((bll4SecureFlags & Bll4.SecureFlags.Convenient) == 0 && (bll4SecureFlags & Bll4.SecureFlags.Secure) != 0)
                    {
                        // Use secure DataCarrierReadWritePosition only
                        onlineId = _bll4DataCarrierAccess.ReadOnlineId(readUnit, Bll4.OnlineIdReadFlags.Secure);
                    }
                    else if ((bll4SecureFlags & Bll4.SecureFlags.Convenient) != 0 && (bll4SecureFlags & Bll4.SecureFlags.Secure) != 0)
                    {
                        onlineId = _bll4DataCarrierAccess.ReadOnlineId(readUnit, Bll4.OnlineIdReadFlags.All);
                    }

                    if (onlineId != null)
                    {
                        // The online ID entry is appended after all card files and records the
                        // source position and sensor flags that were used for this attempt.
                        cardDatas.Add(Co460BllOnlineId.Create(sourcePos, co460SensorFlags, onlineId));
                    }
                }

                // An empty collection becomes DataCarrierReadError, which the retry loop treats as
                // retryable.
                if (cardDatas == null || cardDatas.Count == 0)
                {
                    throw new DeviceException(DeviceErrorCode.DataCarrierReadError, "the received data do not contain any complete barcode/magnetic/rfid layer");
                }

                // The chip ID is ignored in the result only when the BLL4 read flags include
                // SerialNumberOnly.
                var ignoreChipId = (bll4ReadOptions & Bll4.ReadFlags.SerialNumberOnly) != 0 ? true : false;
                result = CreateDataCarrierReadResult(cardDatas, ignoreChipId);
                return result;
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(BaseDevice.Synchronizer);
                }
    }
        }

        /// <summary>
        /// Internal method for reading data carriers in serial number only mode.
        /// Implements a very light weight version of ReadDataCarrierStandard().
        /// </summary>
        /// <param name="sourcePos"></param>
        /// <param name="co460FeedOptions"></param>
        /// <param name="co460SensorFlags"></param>
        /// <param name="bll4ReadFlags"></param>
        /// <param name="bll4SecureFlags"></param>
        /// <param name="retryCountMax"></param>
        /// <returns></returns>
        private DataCarrierReadResult ReadDataCarrierSerialNumberOnly(Co460.TransportPosition sourcePos, Co460.TransportOptions co460FeedOptions, Co460.SensorFlags co460SensorFlags,
                                                              Bll4.ReadFlags bll4ReadFlags, Bll4.SecureFlags bll4SecureFlags, int retryCountMax)
        {
            // Uses the same retry rules as ReadDataCarrierStandard: the same retryable errors, the
            // switch to Internal unless the source was External, a 20 ms pause, and only the last
            // attempt's exception is thrown.
            var result = new DataCarrierReadResult();
            var exception = (Exception)null;
            var curSourcePos = sourcePos;
            // As in the standard path, a retryCountMax of 0 or less returns an empty result
            // without touching the device.
            for (var retries = 0; retries < retryCountMax; retries++)
            {
                try
                {
                    exception = null;
                    result = ReadDataCarrierSerialNumberOnlyImpl(curSourcePos, co460FeedOptions, co460SensorFlags, bll4ReadFlags, bll4SecureFlags);
                }
                catch (Bll4DeviceException e)
                {
                    if (e.Bll4ErrorCode == Bll4ErrorCode.ReadError)
                    {
                        curSourcePos = Co460.TransportPosition.Internal;
                        if (sourcePos == Co460.TransportPosition.External) { curSourcePos = Co460.TransportPosition.External; }
                        System.Threading.Thread.Sleep(20);
                        exception = e;
                    }
                    else
                    {
                        throw;
                    }
                    continue;
                }
                catch (DeviceException e)
                {
                    if (e.Error == DeviceErrorCode.DataCarrierReadError || e.Error == DeviceErrorCode.TicketWithoutCoding)
                    {
                        curSourcePos = Co460.TransportPosition.Internal;
                        if (sourcePos == Co460.TransportPosition.External) { curSourcePos = Co460.TransportPosition.External; }
                        System.Threading.Thread.Sleep(20);
                        exception = e;
                    }
                    else
                    {
                        throw;
                    }
                    continue;
                }

                // read was ok: leave the read loop
                break;
            }

            if (exception != null)
            {
                throw exception;
            }

            return result;
        }
        /// <summary>
        /// Lighter counterpart of ReadDataCarrierStandardImpl under the same monitor: it reads raw
        /// data without decoding or FreeSpace and then tries to read the online ID.
        /// </summary>
        private DataCarrierReadResult ReadDataCarrierSerialNumberOnlyImpl(Co460.TransportPosition sourcePos, Co460.TransportOptions co460FeedOptions, Co460.SensorFlags co460SensorFlags,
                                                                      Bll4.ReadFlags bll4ReadOptions, Bll4.SecureFlags bll4SecureFlags)
        {
            var lockTaken = false;
            try
            {
                var result = new DataCarrierReadResult();
                System.Threading.Monitor.Enter(BaseDevice.Synchronizer, ref lockTaken);
            
                PhysicalCardDataCollection cardDatas = null;

                // Only the raw read is done here. TorvoZo decoding and FreeSpace are left out, so
                // the collection holds the raw files as delivered.
                cardDatas = ReadCardData(sourcePos, co460FeedOptions, co460SensorFlags, bll4ReadOptions);
            
                // if the cardDatas contains a complete directory add the card's OnlineId to the
                // read result
                if (Co460PhysicalCardDataHelper.CardDataListContainsBllDirectory(cardDatas) ||
                    Co460PhysicalCardDataHelper.CardDataListContainsBllLayer(cardDatas))
                {
                    var readUnit = GetBll4ReadUnit(co460SensorFlags);
                    Bll4.OnlineId onlineId = null;

                    // In case the DataCarrierReadWritePosition shall be done convenient only:
                    // - Overwrite previous BRS flags.
                    // - Force ReadFlags to convenient.
                    if ((bll4SecureFlags & Bll4.SecureFlags.Convenient) != 0 && (bll4SecureFlags & Bll4.SecureFlags.Secure) == 0)
                    {
                        // Use convenient DataCarrierReadWritePosition only
                        onlineId = _bll4DataCarrierAccess.ReadOnlineId(readUnit, Bll4.OnlineIdReadFlags.Convenient);
                    }
                    // In case the DataCarrierReadWritePosition shall be done secure only:
                    // - Overwrite previous BRS flags.
                    // - Add bll4Flags SecureReadOnly.
                    else if ((bll4SecureFlags & Bll4.SecureFlags.Convenient) == 0 && (bll4SecureFlags & Bll4.SecureFlags.Secure) != 0)
                    {
                        // Use secure DataCarrierReadWritePosition only
                        onlineId = _bll4DataCarrierAccess.ReadOnlineId(readUnit, Bll4.OnlineIdReadFlags.Secure);
                    }
                    else if ((bll4SecureFlags & Bll4.SecureFlags.Convenient) != 0 && (bll4SecureFlags & Bll4.SecureFlags.Secure) != 0)
                    {
                        // The online ID mode is chosen from the secure flags in the same way as in
                        // the standard path; with neither flag set, the raw collection is kept.
                        onlineId = _bll4DataCarrierAccess.ReadOnlineId(readUnit, Bll4.OnlineIdReadFlags.All);
                    }

                    if (onlineId != null)
                    {
                        // When an online ID was read, the raw files are discarded and the result
                        // holds only the online ID entry.
                        cardDatas = new PhysicalCardDataCollection();
                        cardDatas.Add(Co460BllOnlineId.Create(sourcePos, co460SensorFlags, onlineId));
                    }
                }

                // An empty raw collection without an online ID becomes a retryable
                // DataCarrierReadError.
                if (cardDatas == null || cardDatas.Count == 0)
                {
                    throw new DeviceException(DeviceErrorCode.DataCarrierReadError, "the received data do not contain any complete barcode/magnetic/rfid layer");
                }

                var ignoreChipId = (bll4ReadOptions & Bll4.ReadFlags.SerialNumberOnly) != 0 ? true : false;
                result = CreateDataCarrierReadResult(cardDatas, ignoreChipId);
                return result;
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(BaseDevice.Synchronizer);
                }
            }
        }

        
        
        /// <summary>
        /// Ejects after a read only when asked to and only when a card is reported at the read
        /// position. Any exception from the position query or the eject is swallowed, so a
        /// successful read result is still returned.
        /// </summary>
        private void SilentEject(bool doIt)
        {
            try
            {
                if (doIt)
                {
                    var cardPosition = _theDevice.GetCardPositions();

                    // No eject is attempted when the read position is Unknown, for example after a
                    // card read on the external antenna.
                    if (cardPosition.ReadPos != Co460.TransportPosition.Unknown)
                    {
                        Eject();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds the result from one data carrier made out of all collected entries, with the chip
        /// ID ignored when requested.
        /// </summary>
        private static DataCarrierReadResult CreateDataCarrierReadResult(PhysicalCardDataCollection cardDatas, bool ignoreChipId)
        {
            // Null and empty collections are rejected here too, even though both Impl methods
            // already turn an empty collection into DataCarrierReadError.
            if (cardDatas == null) { throw new ArgumentNullException(nameof(cardDatas)); }
            if (cardDatas.Count == 0)
            {
                throw new ArgumentException("Card data collection must contain at least one entry.", nameof(cardDatas));
            }
            var result = new DataCarrierReadResult();

            var dc = CreateDataCarrier(cardDatas, ignoreChipId);
            result.AssignDataCarrier(dc);

            return result;
        }
    }
}
