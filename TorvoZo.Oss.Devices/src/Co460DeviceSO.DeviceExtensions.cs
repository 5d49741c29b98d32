/*
 * Adds drawer, cleaning, discard, magnetic-stripe, climate, BLL4 configuration and data-carrier
 * reading features to the Co460 service object by driving the wrapped _theDevice and the
 * _bll4DataCarrierAccess helper. Most public members pass straight through to _theDevice.
 * Operations that touch a ticket follow fixed sequences: a start command, the device action, then
 * a write-card command for magnetic work, or a sensor poll, position choice, read and ejection
 * step for reads. Discard and read paths record jam state through HandleTicketJamError, passing
 * null after success and the caught exception after failure. The active configuration,
 * Capabilities and ProductionContext supply defaults and receive results.
 */
using System;
using System.Threading;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using System.Collections.Generic;
using System.Diagnostics;
using Trace = TorvoZo.Common.Trace.Trace;
namespace TorvoZo.Oss.Devices
{
    public partial class Co460DeviceSO : DeviceSO, ICo460Extension, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter, ITicketPrinterDevice, ITicketEraser, ITicketPositioner, ITicketProducer, ITicketPrinter2, ITicketProducer2, ITicketTransporter, ICleanable, IUpdatable, IDrawer, IBll4Configurator, IRFIDReader
    {
        #region Implementation of IDrawer

        /// <summary>
        /// Reports the drawer as Open when the Input1 bit is set in the device input status and
        /// Closed otherwise. Any exception from the status query is traced at verbose level and
        /// swallowed, so callers get Undefined instead of an error.
        /// </summary>
        public DrawerState DrawerState
        {
            get
            {
                DrawerState state = DrawerState.Undefined;

                try
                {
                    if ((_theDevice.GetInputStatus() & Co460.InputStatus.Input1) !=0)
                    {
                        // Only the Input1 bit is tested; other bits in the status word do not
                        // change the answer, so a status with Input1 and other inputs set still
                        // reads as Open.
                        return DrawerState.Open;
                    }
                    
                    return DrawerState.Closed;
                }
                catch (Exception exc)
                {
                    Trace.Write("Co460.DrawerState() - error: " + exc.Message, TraceLevel.Verbose, "Co460", "CDL");
                }

                // Reached only when the try block threw, so the value is always Undefined here.
                return state;
            }   
        }

        /// <summary>
        /// Same Input1 test as the DrawerState property, but without the catch, so communication
        /// failures reach the caller as exceptions and Undefined is never returned.
        /// </summary>
        public DrawerState GetDrawerState()
        {
            if ((_theDevice.GetInputStatus() & Co460.InputStatus.Input1) != 0)
            {
                return DrawerState.Open;
            }
            
            return DrawerState.Closed;
        }

        #endregion

        #region Implementation of ICleanable

        /// <summary>
        /// Requires a ticket at the manual position before the cleaning cycle starts; the wait uses
        /// ManualFeedTimeout from the active configuration, whereas the overload below takes the
        /// timeout from the caller.
        /// </summary>
        public void StartCleaningCycle()
        {
            int feedTimeout = MyActiveConfig.ManualFeedTimeout;

            TicketPosition ticketPosition = TicketPosition.Manual;
            // When no ticket is reported within the timeout the method throws NoTicket and the
            // device cleaning command is never sent.
            if (!WaitForTicketInserted(ticketPosition, feedTimeout))
            {
                throw new DeviceException(DeviceErrorCode.NoTicket);
            }

            _theDevice.StartCleaningCycle();
        }

        /// <summary>
        /// Same sequence as the parameterless overload, with a caller-supplied wait time instead of
        /// the configured manual feed timeout.
        /// </summary>
        public void StartCleaningCycle(int feedTimeout)
        {
            if (!WaitForTicketInserted(TicketPosition.Manual, feedTimeout))
            {
                throw new DeviceException(DeviceErrorCode.NoTicket);
            }

            _theDevice.StartCleaningCycle();
        }

        #endregion

        #region Ticket Insert/Eject Events

        public event EventHandler<TicketRemovedEventArgs> TicketRemoved;
        protected virtual void OnTicketRemoved(TicketRemovedEventArgs args)
        {
            // Hands the event to EventsHelper.FireAsync instead of invoking subscribers inline, so
            // subclasses that override this must keep that call for subscribers to be notified.
            EventsHelper.FireAsync(TicketRemoved, this, args);
        }

        public event EventHandler<TicketInsertedEventArgs> TicketInserted;
        protected virtual void OnTicketInserted(TicketInsertedEventArgs args)
        {
            EventsHelper.FireAsync(TicketInserted, this, args);
        }

        #endregion

        #region Additional Features

        /// <summary>
        /// Returns null instead of throwing when the device version is older than 7.7.0, so callers
        /// must treat null as "not supported". For example version 7.6.9 compares lower than 7.7.0
        /// and yields null, while 7.7.0 or 8.0 query the device.
        /// </summary>
        public override String RetrieveXmlData()
        {
            if (_theDevice.Version >= new Version(7, 7, 0))
            {
                return _theDevice.GetXmlData();
            }
            return null;
        }

        /// <summary>
        /// Follows the same ticket-first rule as the cleaning cycle: a ticket must be reported at
        /// the manual position within feedTimeout, or NoTicket is thrown before calibration is
        /// requested.
        /// </summary>
        public void StartCalibrationCycle(int feedTimeout)
        {
            if (!WaitForTicketInserted(TicketPosition.Manual, feedTimeout))
            {
                throw new DeviceException(DeviceErrorCode.NoTicket);
            }

            _theDevice.StartCalibrationCycle();
        }

        /// <summary>
        /// Runs under the device synchronizer lock so no other locked device command interleaves
        /// with the reset. The cached capabilities and utilization are cleared before the device is
        /// reconfigured, and version information is reloaded afterwards, so later capability or
        /// equipment queries see the new state.
        /// </summary>
        public void Reconfigure()
        {
            lock (_theDevice.Synchronizer)
            {
                ClearCapabilitiesCache();
                _theDevice.ClearUtilizationCache();
                _theDevice.Reconfigure();
                _theDevice.RefreshVersionInformation();
            }
        }

        public void OpenShutter()
        {
            _theDevice.OpenShutter();
        }

        public void CloseShutter()
        {
            _theDevice.CloseShutter();
        }

        #endregion

        #region Device Specific Extensions

        /// <summary>
        /// Erasing is refused while ticket production is active. Otherwise a start command
        /// targeting the internal antenna is sent, all magnetic tracks are erased, and a write-card
        /// command completes the operation; the ticket stays internal unless eject is true, in
        /// which case it goes to the configured eject position.
        /// </summary>
        public void EraseMagneticTicket(bool eject)
        {
            if (InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
            }

            TicketPosition ejectPosition = TicketPosition.Internal;
            if (eject)
            {
                ejectPosition = MyActiveConfig.EjectPosition;
            }

            this.SendStartCommand(ejectPosition, DataCarrierReadWritePosition.InternalAntenna);

            _theDevice.EraseAllMagnetTracks();

            this.SendWriteCard(DataCarrierReadWritePosition.InternalAntenna);
        }

        public bool IsEquippedWith(Co460.UtilisationBits hardware)
        {
            // Returns true when any bit of the given mask is present in the device utilization, so
            // passing several bits at once asks "has at least one of these", not "has all of
            // these".
            return (_theDevice.Utilization.Bits & hardware) != 0;
        }

        /// <summary>
        /// Retrieves the current device equipment.
        /// </summary>
        public Co460.Utilisation GetDeviceEquipment()
        {
            // Queries the device each call, unlike IsEquippedWith, which reads the Utilization
            // property that Reconfigure clears through ClearUtilizationCache.
            return _theDevice.GetUtilisation();
        }

        public Co460.CardPositions RetrieveCardPositions()
        {
            return _theDevice.GetCardPositions();
        }

        /// <summary>
        /// Picks the Retract position when the capabilities list it as an eject position and falls
        /// back to the front tray otherwise, then discards only the ticket on the main path.
        /// </summary>
        public void DiscardTicket()
        {
            TicketPosition ticketPosition = TicketPosition.FrontTray;

            if (Capabilities.TicketEjectPositions.Contains(TicketPosition.Retract)) 
            {
                ticketPosition = TicketPosition.Retract;
            }

            DiscardTicket(ticketPosition);
        }

        /// <summary>
        /// Same destination choice as the parameterless overload; with suppressExc true any
        /// DeviceException is swallowed, while other exception types still propagate.
        /// </summary>
        public void DiscardTicket(bool suppressExc)
        {
            try
            {
                TicketPosition ticketPosition = TicketPosition.FrontTray;

                if (Capabilities.TicketEjectPositions.Contains(TicketPosition.Retract))
                {
                    ticketPosition = TicketPosition.Retract;
                }

                DiscardTicket(ticketPosition);
            }
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Maps the generic destination to a Co460 transport position and cleans out the main
        /// ticket path only. On success the jam state is reset with null; on a DeviceException the
        /// jam state is updated with that exception before it is rethrown unchanged.
        /// </summary>
        public void DiscardTicket(TicketPosition destination)
        {
            try
            {
                Co460.TransportPosition co460TargetPosition = GetCo460TargetPosition(destination);
                _theDevice.CleanOut(co460TargetPosition, Co460.CleanOutOptions.MainTicketPathOnly, false);
                HandleTicketJamError(null);
            }
            catch (DeviceException exc)
            {
                HandleTicketJamError(exc);
                throw;
            }
        }

        public void DiscardTicket(TicketPosition destination, bool suppressExc)
        {
            try
            {
                // Delegates to the single-argument overload, which has already recorded jam state
                // before any exception reaches this catch.
                DiscardTicket(destination);
            }
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Same Retract-or-front-tray choice as DiscardTicket, but cleans out all tickets instead
        /// of the main path only.
        /// </summary>
        public void DiscardAllTickets()
        {
            TicketPosition ticketPosition = TicketPosition.FrontTray;

            if (Capabilities.TicketEjectPositions.Contains(TicketPosition.Retract))
            {
                ticketPosition = TicketPosition.Retract;
            }

            DiscardAllTickets(ticketPosition);
        }

        /// <summary>
        /// Suppresses only DeviceException when suppressExc is true; any other exception type still
        /// reaches the caller.
        /// </summary>
        public void DiscardAllTickets(bool suppressExc)
        {
            try
            {
                TicketPosition ticketPosition = TicketPosition.FrontTray;

                if (Capabilities.TicketEjectPositions.Contains(TicketPosition.Retract))
                {
                    ticketPosition = TicketPosition.Retract;
                }

                DiscardAllTickets(ticketPosition);
            }
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Like DiscardTicket(TicketPosition) but passes the AllTickets clean-out option; the jam
        /// state is reset on success and set from the exception on failure, which is then rethrown.
        /// </summary>
        public void DiscardAllTickets(TicketPosition destination)
        {
            try
            {
                Co460.TransportPosition co460TargetPosition = GetCo460TargetPosition(destination);
                _theDevice.CleanOut(co460TargetPosition, Co460.CleanOutOptions.AllTickets, false);
                HandleTicketJamError(null);
            }
            catch (DeviceException exc)
            {
                HandleTicketJamError(exc);
                throw;
            }
        }

        public void DiscardAllTickets(TicketPosition destination, bool suppressExc)
        {
            try
            {
                // Jam handling has already happened inside the called overload, so this wrapper
                // only decides whether the DeviceException is rethrown.
                DiscardAllTickets(destination);
            }
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    throw;
                }
            }
        }

        public void SwitchBarcodeScannerIRLed(bool onOff)
        {
            _theDevice.SwitchBarcodeScannerIRLed(onOff);
        }

        public void SetScannerLedLightIntensity(Co460.ScannerLedPosition ledPosition, int visibleIntensity, int infraredIntensity)
        {
            _theDevice.SetScannerLedLightIntensity(ledPosition, visibleIntensity, infraredIntensity);
        }
        
        /// <summary>
        /// Passes velocity and distance to the device unchanged; no range checks are made here.
        /// </summary>
        public void MoveTicket(float velocity, float distance)
        {
            _theDevice.MoveTicket(velocity, distance);
        }

        public Co460.MagneticDataSettings GetMagneticDataSettings()
        {
            return _theDevice.GetMagneticDataSettings();
        }

        public Co460.MagneticDataSample GetMagneticDataSample(int offset, int size)
        {
            return _theDevice.GetMagneticDataSample(offset, size);
        }

        /// <summary>
        /// Copies the magnetic acquisition settings into a new MagneticTrackInfo and then fills its
        /// sample array from the device in chunks, since samples are read by offset and size
        /// instead of in one request.
        /// </summary>
        public MagneticTrackInfo RetrieveMagneticTrackInfo()
        {
            var trackInfo = new MagneticTrackInfo();
            var magDataSettings = _theDevice.GetMagneticDataSettings();
            trackInfo.SamplesSize = magDataSettings.Samples;
            trackInfo.TimeFilter = magDataSettings.TimeFilter;
            trackInfo.Noise = magDataSettings.Noise;
            trackInfo.SignalFilter = magDataSettings.SignalFilter;
            trackInfo.ADTrigger = magDataSettings.ADTrigger;
            trackInfo.Speed = magDataSettings.Speed;
            trackInfo.Acceleration = magDataSettings.Acceleration;
            trackInfo.Tracks = magDataSettings.Tracks;
            trackInfo.Track05 = magDataSettings.Track05;
            trackInfo.Track16 = magDataSettings.Track16;
            trackInfo.Track27 = magDataSettings.Track27;
            trackInfo.Track38 = magDataSettings.Track38;
            trackInfo.Track49 = magDataSettings.Track49;
            // The buffer is sized from the reported sample count, and each chunk is copied into it
            // at its own offset.
            trackInfo.SamplesArray = new byte[trackInfo.SamplesSize];

            // Chunk size is fixed at 128 bytes per device request.
            int chunkSize = 128;
            if (Trace.IsActiveLevel("Co460", TraceLevel.Verbose))
            {
                Trace.Write("Co460DeviceSO.RetrieveMagneticTrackInfoExt() - Data size " + trackInfo.SamplesSize.ToString(), TraceLevel.Verbose, "Co460", "CDL");
                Trace.Write("Co460DeviceSO.RetrieveMagneticTrackInfoExt() - Chunk size " + chunkSize.ToString(), TraceLevel.Verbose, "Co460", "CDL");
            }

            // The loop runs SamplesSize / 128 + 1 times. For 300 samples that is i = 0..2, reading
            // offsets 0, 128 and 256 with sizes 128, 128 and 44. For exactly 256 samples the third
            // pass computes a size of 0.
            for (var i = 0; i <= trackInfo.SamplesSize / chunkSize; i++)
            {
                var chunkOffset = i * chunkSize;
                var chunkDataSize = chunkSize;

                if (trackInfo.SamplesSize - chunkOffset < chunkSize)
                {
                    chunkDataSize = trackInfo.SamplesSize - chunkOffset;
                }

                // Skips the empty final chunk that occurs when the sample count is an exact
                // multiple of 128, or when it is zero.
                if (chunkDataSize > 0)
                {
                    Trace.Write("Co460DeviceSO.RetrieveMagneticTrackInfoExt() - getting data chunk " + (i + 1).ToString() + " / " + chunkOffset.ToString() + " / " + chunkDataSize.ToString(), TraceLevel.Verbose, "Co460", "CDL");

                    var csample = _theDevice.GetMagneticDataSample(chunkOffset, chunkDataSize);
                    // Assumes the returned sample holds at least chunkDataSize bytes; Array.Copy
                    // throws if it returns fewer.
                    Array.Copy(csample.SampleBytes, 0, trackInfo.SamplesArray, chunkOffset, chunkDataSize);
                }
            }
            return trackInfo;
        }

        #region Write Magnetic Track Values

        /// <summary>
        /// Writes magnetic-stripe layers to the ticket. After null checks and the production-mode
        /// guard, the eject position, verify flags and write option are resolved from writeParams
        /// with the active configuration as fallback. The device then receives a start command, the
        /// track data and a write-card command, in that order.
        /// </summary>
        public void WriteMagneticStripeData(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }

            if (writeParams == null)
            {
                throw new ArgumentNullException("writeParams");
            }

            // Rejected during ticket production, before any device command is sent.
            if (InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
            }

            // Determine the eject position
            TicketPosition ejectPosition = TicketPosition.Internal;
            // Without Eject the ticket stays in the internal position after writing.
            if (writeParams.Eject)
            {
                ejectPosition = MyActiveConfig.EjectPosition;
            }

            // Setup the verify Flags for the eject procedure
            VerifyFlags verifyFlags = MyActiveConfig.Verify;
            // A null Verify keeps the configured flags unchanged; true adds and false removes only
            // the Magnetic bit, leaving any other configured verify bits as they are.
            if (writeParams.Verify.HasValue)
            {
                if (writeParams.Verify.Value)
                {
                    verifyFlags |= VerifyFlags.Magnetic;
                }
                else
                {
                    verifyFlags &= ~VerifyFlags.Magnetic;
                }
            }

            // Set the magnetic writing option
            MagneticOption magneticWriteOption = MagneticOption.Standard;
            // Standard is used unless the caller supplies an option; the same option is passed to
            // both the start and the write-card commands.
            if (writeParams.MagneticWriteOption.HasValue)
            {
                magneticWriteOption = writeParams.MagneticWriteOption.Value;
            }
            
            // Map the layers with magnetic information into a list of Co460 magnetic tracks
            List<Co460MagneticTrack> magneticTracks = new List<Co460MagneticTrack>();
            // Only layers marked Create or Update become tracks; other magnetic layers are
            // ignored. When none qualify, an empty track list is still sent between the start and
            // write-card commands.
            IEnumerable<MagnetLayer> magLayers = dataCarrier.RetrieveLayers<MagnetLayer>();
            foreach (MagnetLayer layer in magLayers)
            {
                if (layer.LayerAction == LayerAction.Create || layer.LayerAction == LayerAction.Update)
                {
                    Co460MagneticTrack co460MagneticTrack = new Co460MagneticTrack();
                    // Track number and bit density are cast to Byte, so values above 255 wrap in
                    // an unchecked context.
                    co460MagneticTrack.TrackNumber = (Byte)layer.TrackNumber;
                    co460MagneticTrack.TrackData = layer.GetData();
                    co460MagneticTrack.BitDensity = (Byte)layer.BitDensity;
                    co460MagneticTrack.RecordingType = Co460.RecordingType.Unknown;

                    magneticTracks.Add(co460MagneticTrack);
                }
            }

            // Issue a start command
            this.SendStartCommand(ejectPosition, DataCarrierReadWritePosition.InternalAntenna, magneticWriteOption);

            // Set the magnetic data
            _theDevice.SetMagneticStripeData(magneticTracks);

            // Issue a write card command
            this.SendWriteCard(DataCarrierReadWritePosition.InternalAntenna, verifyFlags, magneticWriteOption);
        }

        #endregion

        #endregion

        #region ICo460Extension Members

        public void EnableExtendedCommands(string activationKey)
        {
            _theDevice.EnableExtendedCommands(activationKey);
        }

        public void SwitchInfraredLed(bool newVal)
        {
            _theDevice.SwitchInfraredLed(newVal);
        }

        public void SetFreshAirLevel(int freshAirOffTemp, int freshAirOnTemp)
        {
            // The device takes bytes, so each temperature is cast and then clamped to 0..255. In
            // an unchecked context the cast alone would turn 300 into 44 and -5 into 251; the
            // checks below replace those with 255 and 0.
            byte freshAirOffVal = (byte)freshAirOffTemp;
            if (freshAirOffTemp < 0)
            {
                freshAirOffVal = 0;
            }
            if (freshAirOffTemp > 255)
            {
                freshAirOffVal = 255;
            }

            byte freshAirOnVal = (byte)freshAirOnTemp;
            if (freshAirOnTemp < 0)
            {
                freshAirOnVal = 0;
            }
            if (freshAirOnTemp > 255)
            {
                freshAirOnVal = 255;
            }

            // After the thresholds are stored, the manual fresh-air fan switch is turned off and
            // automatic fresh-air control is turned on, so the new thresholds govern the fan.
            _theDevice.SetFreshAirLevel(freshAirOffVal, freshAirOnVal);
            _theDevice.SwitchHeating(Co460.HeatingOption.FreshAirFan, false);
            _theDevice.SwitchHeating(Co460.HeatingOption.FreshAirAutomatic, true);
        }

        public void SetHeatingLevel(int heatingOnTemp, int heatingOffTemp)
        {
            // Same byte clamping as SetFreshAirLevel: values below 0 become 0 and values above 255
            // become 255 instead of wrapping.
            byte heatingOnVal = (byte)heatingOnTemp;
            if (heatingOnTemp < 0)
            {
                heatingOnVal = 0;
            }
            if (heatingOnTemp > 255)
            {
                heatingOnVal = 255;
            }

            byte heatingOffVal = (byte)heatingOffTemp;
            if (heatingOffTemp < 0)
            {
                heatingOffVal = 0;
            }
            if (heatingOffTemp > 255)
            {
                heatingOffVal = 255;
            }

            // Note the argument order, on-level then off-level. Manual heating is then switched
            // off and automatic heating switched on so the device follows these thresholds.
            _theDevice.SetHeatingLevel(heatingOnVal, heatingOffVal);
            _theDevice.SwitchHeating(Co460.HeatingOption.Heating, false);
            _theDevice.SwitchHeating(Co460.HeatingOption.HeatingAutomatic, true);
        }

        public Co460.HeatingStatus GetHeatingStatus()
        {
            return _theDevice.GetHeatingStatus();
        }

        public void SetLedIntensity(Co460.UtilisationBits barcodeReader, int visibleIntensity, int infraredIntensity)
        {
            _theDevice.SetLedIntensity(barcodeReader, visibleIntensity, infraredIntensity);
        }

        public void MoveTicketForward(Co460.TicketMovementStep movementStep)
        {
            _theDevice.MoveTicketForward(movementStep);
        }

        public void MoveTicketBackward(Co460.TicketMovementStep movementStep)
        {
            _theDevice.MoveTicketBackward(movementStep);
        }

        /// <summary>
        /// The Ext variants call the extended device commands, which EnableExtendedCommands unlocks
        /// with an activation key.
        /// </summary>
        public void MoveTicketExt(float velocity, float distance)
        {
            _theDevice.MoveTicketExt(velocity, distance);
        }

        public Co460.MagneticDataSettings GetMagneticDataSettingsExt()
        {
            return _theDevice.GetMagneticDataSettingsExt();
        }

        public Co460.MagneticDataSample GetMagneticDataSampleExt(int offset, int size)
        {
            return _theDevice.GetMagneticDataSampleExt(offset, size);
        }

        /// <summary>
        /// Same chunked retrieval as RetrieveMagneticTrackInfo, but both the settings and every
        /// sample chunk come from the extended commands.
        /// </summary>
        public MagneticTrackInfo RetrieveMagneticTrackInfoExt()
        {
            var trackInfo = new MagneticTrackInfo();
            var magDataSettings = _theDevice.GetMagneticDataSettingsExt();
            trackInfo.SamplesSize = magDataSettings.Samples;
            trackInfo.TimeFilter = magDataSettings.TimeFilter;
            trackInfo.Noise = magDataSettings.Noise;
            trackInfo.SignalFilter = magDataSettings.SignalFilter;
            trackInfo.ADTrigger = magDataSettings.ADTrigger;
            trackInfo.Speed = magDataSettings.Speed;
            trackInfo.Acceleration = magDataSettings.Acceleration;
            trackInfo.Tracks = magDataSettings.Tracks;
            trackInfo.Track05 = magDataSettings.Track05;
            trackInfo.Track16 = magDataSettings.Track16;
            trackInfo.Track27 = magDataSettings.Track27;
            trackInfo.Track38 = magDataSettings.Track38;
            trackInfo.Track49 = magDataSettings.Track49;
            trackInfo.SamplesArray = new byte[trackInfo.SamplesSize];

            // Split the amount of bytes that has to be read into chunks of 128 bytes
            // and read this chunks separately.
            int chunkSize = 128;
            if (Trace.IsActiveLevel("Co460", TraceLevel.Verbose))
            {
                Trace.Write("Co460DeviceSO.RetrieveMagneticTrackInfoExt() - Data size " + trackInfo.SamplesSize.ToString(), TraceLevel.Verbose, "Co460", "CDL");
                Trace.Write("Co460DeviceSO.RetrieveMagneticTrackInfoExt() - Chunk size " + chunkSize.ToString(), TraceLevel.Verbose, "Co460", "CDL");
            }

            // Loop bounds match the non-extended version: SamplesSize / 128 + 1 passes, with a
            // zero-sized final pass skipped.
            for (var i = 0; i <= trackInfo.SamplesSize / chunkSize; i++)
            {
                var chunkOffset = i * chunkSize;
                var chunkDataSize = chunkSize;

                if (trackInfo.SamplesSize - chunkOffset < chunkSize)
                {
                    chunkDataSize = trackInfo.SamplesSize - chunkOffset;
                }

                if (chunkDataSize > 0)
                {
                    Trace.Write("Co460DeviceSO.RetrieveMagneticTrackInfoExt() - getting data chunk " + (i+1).ToString() + " / " + chunkOffset.ToString() + " / " + chunkDataSize.ToString(), TraceLevel.Verbose, "Co460", "CDL");

                    var csample = _theDevice.GetMagneticDataSampleExt(chunkOffset, chunkDataSize);
                    Array.Copy(csample.SampleBytes, 0, trackInfo.SamplesArray, chunkOffset, chunkDataSize);
                }
            }

            return trackInfo;
        }

        #endregion

        #region IBll4Configurator Members

        public void ClearPermissionTable()
        {
            _theDevice.Bll4Device.ClearPermissionTable();
        }

        /// <summary>
        /// Clears the device table first, so the given table replaces the previous one;
        /// ApplyPermissionTable sends the table without clearing.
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

        /// <summary>
        /// Passes the ids straight to SpecifyChipIds, the same call SetChipIds makes.
        /// </summary>
        public void ApplyChipIds(params int[] chipIds)
        {
            _theDevice.Bll4Device.SpecifyChipIds(chipIds);
        }

        /// <summary>
        /// Gets the configuration records stored at the device, if any.
        /// </summary>
        /// <returns>List of configuration records.</returns>
        public List<Bll4ConfigRecord> GetConfigRecords()
        {
            return Bll4.GetConfigRecordsFromBll4Device(_theDevice.Bll4Device);
        }

        /// <summary>
        /// Sets the configuration records specified onto the device.
        /// </summary>
        /// <param name="configRecords">List of configuration records that shall be set.</param>
        public void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
        {
            Bll4.SetConfigRecordsToBll4Device(_theDevice.Bll4Device, configRecords);
        }

        /// <summary>
        /// Clears all configuration records.
        /// </summary>
        public void ClearConfigRecords()
        {
            _theDevice.Bll4Device.ClearConfigRecords();
        }

        #endregion

        // Scans the sensors and returns the first device that responds with a ticket present. 
        private Co460.SensorFlags ScanSensors(Co460.SensorFlags readUnit, int scanTimeout)
        {
            // Polls until a ticket is seen by the requested read units or the timeout expires,
            // returning None on expiry. An external-antenna detection returns only
            // ExternalBllAntenna; a ticket in the internal read position returns the subset of
            // InternalBllAntenna, MagneticReader and CrossWiseBarcodeReader that readUnit asked
            // for.
            Co460.SensorFlags result = Co460.SensorFlags.None;

            // Bit mask for all bll read units
            Co460.SensorFlags bllMask = readUnit & ~Co460.SensorFlags.CrossWiseBarcodeReader;

            // The external bll antenna is outside the device
            Co460.SensorFlags externalBllMask = bllMask & Co460.SensorFlags.ExternalBllAntenna;

            // The do-while body runs at least once even for a zero timeout, and each pass sleeps
            // 125 ms before the expiry check, so expiry is only noticed at that granularity.
            DateTime start = DateTime.Now;

            do
            {
                // If we are requested to read with an external BLL4 antenna (if available)
                // poll the device to determine if the leporello is delivered
                if (externalBllMask != Co460.SensorFlags.None)
                {
                    // External presence counts only when the device also reports no card in read
                    // position or slot, so a ticket inside the device is not mistaken for an
                    // external one.
                    if (_bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna))
                    {
                        Co460.CardPositions cardPositions = _theDevice.GetCardPositions();

                        // In case when NOT => take this as indicator that leporello is delivered
                        // and go on with reading by terminating this loop
                        if (cardPositions.ReadPos == Co460.CardType.NoCard && cardPositions.Slot == Co460.CardType.NoCard)
                        {
                            result = Co460.SensorFlags.ExternalBllAntenna;
                            break;
                        }
                    }
                }

                // bllMask excludes the crosswise barcode reader, so a request for that reader
                // alone never matches here and the poll simply runs until timeout, returning None.
                if (bllMask != Co460.SensorFlags.None)
                {
                    // In read position our BLL4 antennas are always able to communicate
                    // with the data carrier, so ask the device if the ticket is in 
                    // read position
                    Co460.CardPositions cardPositions = _theDevice.GetCardPositions();
                    // For example readUnit = InternalBllAntenna | CrossWiseBarcodeReader with a
                    // ticket in read position yields exactly those two flags.
                    if (Co460.CardPositions.IsTicketInReadPosition(cardPositions))
                    {
                        if ((readUnit & Co460.SensorFlags.InternalBllAntenna) != Co460.SensorFlags.None)
                        {
                            result |= Co460.SensorFlags.InternalBllAntenna;
                        }

                        if ((readUnit & Co460.SensorFlags.MagneticReader) != Co460.SensorFlags.None)
                        {
                            result |= Co460.SensorFlags.MagneticReader;
                        }

                        if ((readUnit & Co460.SensorFlags.CrossWiseBarcodeReader) != Co460.SensorFlags.None)
                        {
                            result |= Co460.SensorFlags.CrossWiseBarcodeReader;
                        }

                        break;
                    }
                }

                // Wait a while
                Thread.Sleep(125);

            }
            while (!TimeHelper.IsTimeExpired(start, scanTimeout));

            return result;
        }

        #region TicketPositionScanning

        /// <summary>
        /// Variant that also reports where the ticket was found. External detection yields
        /// External, a ticket in read position yields Internal, and for a slot source a ticket in
        /// the slot yields Slot. For any source other than the slot, the first pass with a BLL unit
        /// requested and no ticket in read position ends the poll at once and reports the source
        /// position itself.
        /// </summary>
        private ScanResult ScanSensors(Co460.TransportPosition sourcePos, Co460.SensorFlags readUnit, int scanTimeout)
        {
            ScanResult result = new ScanResult(Co460.SensorFlags.None, Co460.TransportPosition.Unknown);

            // Bit mask for all bll read units
            Co460.SensorFlags bllMask = readUnit & ~Co460.SensorFlags.CrossWiseBarcodeReader;

            // The external bll antenna is outside the device
            Co460.SensorFlags externalBllMask = bllMask & Co460.SensorFlags.ExternalBllAntenna;
            // Tickets drawn from the card towers or Leporello1 are read internally only, so
            // external-antenna polling is disabled for those sources.
            if (sourcePos == Co460.TransportPosition.CardTower1 ||
                sourcePos == Co460.TransportPosition.CardTower2 ||
                sourcePos == Co460.TransportPosition.CardTower3 ||
                sourcePos == Co460.TransportPosition.Leporello1 ||
                sourcePos == Co460.TransportPosition.Leporello1
               )
            {
                externalBllMask = Co460.SensorFlags.None; // for these positions we only want to read internally
            }

            // Same timing as the other ScanSensors: at least one pass, 125 ms sleep per pass, None
            // with Unknown returned on expiry.
            DateTime start = DateTime.Now;

            do
            {
                // If we are requested to read with an external BLL4 antenna poll the device to determine if the leporello is delivered
                if (externalBllMask != Co460.SensorFlags.None)
                {
                    if (_bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna))
                    {
                        Co460.CardPositions cardPositions = _theDevice.GetCardPositions();

                        // In case when NOT => take this as indicator that leporello is delivered
                        // and go on with reading by terminating this loop
                        if (cardPositions.ReadPos == Co460.CardType.NoCard && cardPositions.Slot == Co460.CardType.NoCard)
                        {
                            result = new ScanResult(Co460.SensorFlags.ExternalBllAntenna, Co460.TransportPosition.External);
                            break;
                        }
                    }
                }

                if (bllMask != Co460.SensorFlags.None)
                {
                    // In read position our BLL4 antennas are always able to communicate with the data carrier, so ask the device if the ticket is in read position
                    Co460.CardPositions cardPositions = _theDevice.GetCardPositions();
                    if (Co460.CardPositions.IsTicketInReadPosition(cardPositions))
                    {
                        // initialize return value for scanning sensors to NONE
                        Co460.SensorFlags returnValue = Co460.SensorFlags.None;

                        if ((readUnit & Co460.SensorFlags.InternalBllAntenna) != Co460.SensorFlags.None)
                        {
                            returnValue |= Co460.SensorFlags.InternalBllAntenna;
                        }

                        if ((readUnit & Co460.SensorFlags.MagneticReader) != Co460.SensorFlags.None)
                        {
                            returnValue |= Co460.SensorFlags.MagneticReader;
                        }

                        if ((readUnit & Co460.SensorFlags.CrossWiseBarcodeReader) != Co460.SensorFlags.None)
                        {
                            returnValue |= Co460.SensorFlags.CrossWiseBarcodeReader;
                        }

                        // The read position is checked before the source-specific cases, so a
                        // ticket already at the reading head always reports Internal regardless of
                        // sourcePos.
                        result = new ScanResult(returnValue, Co460.TransportPosition.Internal);

                        break;
                    }

                    // Only a slot source waits for the ticket to appear in the slot; other sources
                    // fall into the else branch below.
                    if (sourcePos == Co460.TransportPosition.Slot)
                    {
                        if (Co460.CardPositions.IsTicketInSlotPosition(cardPositions))
                        {
                            // initialize return value for scanning sensors to NONE
                            Co460.SensorFlags returnValue = Co460.SensorFlags.None;

                            if ((readUnit & Co460.SensorFlags.InternalBllAntenna) != Co460.SensorFlags.None)
                            {
                                returnValue |= Co460.SensorFlags.InternalBllAntenna;
                            }

                            if ((readUnit & Co460.SensorFlags.MagneticReader) != Co460.SensorFlags.None)
                            {
                                returnValue |= Co460.SensorFlags.MagneticReader;
                            }

                            if ((readUnit & Co460.SensorFlags.CrossWiseBarcodeReader) != Co460.SensorFlags.None)
                            {
                                returnValue |= Co460.SensorFlags.CrossWiseBarcodeReader;
                            }

                            result = new ScanResult(returnValue, Co460.TransportPosition.Slot);

                            break;
                        }
                    }
                    else
                    {
                        // initialize return value for scanning sensors to NONE
                        Co460.SensorFlags returnValue = Co460.SensorFlags.None;

                        // Reached on the first pass for non-slot sources, without checking the
                        // card positions further, so the flags are returned together with
                        // sourcePos.
                        if ((readUnit & Co460.SensorFlags.InternalBllAntenna) != Co460.SensorFlags.None)
                        {
                            returnValue |= Co460.SensorFlags.InternalBllAntenna;
                        }

                        if ((readUnit & Co460.SensorFlags.MagneticReader) != Co460.SensorFlags.None)
                        {
                            returnValue |= Co460.SensorFlags.MagneticReader;
                        }

                        if ((readUnit & Co460.SensorFlags.CrossWiseBarcodeReader) != Co460.SensorFlags.None)
                        {
                            returnValue |= Co460.SensorFlags.CrossWiseBarcodeReader;
                        }

                        result = new ScanResult(returnValue, sourcePos);

                        break;
                    }
                }

                // Wait a while
                Thread.Sleep(125);

            }
            while (!TimeHelper.IsTimeExpired(start, scanTimeout));

            // Unknown with no flags means the timeout expired or no BLL read unit was requested.
            return result;
        }

        #endregion

        /// <summary>
        /// Maps the single antenna to its BLL4 read unit and asks the BLL4 access object whether a
        /// carrier is present.
        /// </summary>
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            var readUnit = GetBll4ReadUnit(new DataCarrierReadWritePosition[] { antenna });
            return _bll4DataCarrierAccess.IsDataCarrierPresent(readUnit);
        }

        /// <summary>
        /// Reads a data carrier after waiting up to timeout for it to reach a requested read unit.
        /// The read position and units found decide whether the read is internal or external, and
        /// which reader variant runs depends on the read option. Afterwards the production context,
        /// orientation barcode and ejection are handled and jam state is reset. BLL4 and Co460
        /// device failures are wrapped as DataCarrierReadError.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            // All three argument checks run before any device access, so invalid parameters never
            // move or poll a ticket.
            if (readParams.ReadPositions == null)
            {
                throw new ArgumentNullException("readParams", "the array of read positions must not be null!");
            }

            if (readParams.ReadPositions.Length == 0)
            {
                throw new ArgumentException("The length of the read position array in the readParams must not be 0!", "readParams");
            }

            if (Trace.IsActiveLevel("Co460", TraceLevel.Verbose))
            {
                Trace.Write("Co460DeviceSO.ReadDataCarrier() entered", TraceLevel.Verbose, "Co460", "CDL");

                var sb = new System.Text.StringBuilder();
                sb.Append("ReadDataCarrier() input: ");
                sb.Append("Device=");
                sb.Append(_theDevice.DeviceType);
                sb.Append(", ");
                sb.Append(readParams.ToString());
                sb.Append(", ");
                sb.Append("Timout=");
                sb.Append(timeout.ToString());
                Trace.Write(sb.ToString(), TraceLevel.Verbose, "Co460", "CDL");
            }

            DataCarrierReadResult result = null;

            DateTime start = DateTime.Now;

            try
            {
                // The retry count is forwarded to the chosen read routine, not applied in this
                // method.
                int retriesOnTransientErrors = readParams.RetriesOnError;

                // Determine the transport options
                var co460TransportOptions = Co460.TransportOptions.None;

                // Determine the correct sensor flags
                var readSensorFlags = GetCo460SensorFlags(readParams);

                // Wait until the specified read unit is available 
                Co460.SensorFlags devices = ScanSensors(readSensorFlags, timeout);
                // No unit saw a ticket before the timeout; NoTicket is a DeviceException, not a
                // Bll4 or Co460 exception, so it passes through without jam handling.
                if (devices == Co460.SensorFlags.None)
                {
                    throw new DeviceException(DeviceErrorCode.NoTicket);
                }
                Co460.TransportPosition data_pos = Co460.TransportPosition.Internal;
                // External is chosen only when the external antenna is the sole unit reported; any
                // internal detection keeps the internal position.
                if (devices == Co460.SensorFlags.ExternalBllAntenna) // if only the external antenna found the data
                {
                    data_pos = Co460.TransportPosition.External;
                }
                // Check if it is desired to read the crosswise barcode.
                if (readParams.UseRfidOrientationBarcode && Capabilities.Equipment.HasFlag(DeviceEquipment.CrosswiseBarcodeReader) && data_pos == Co460.TransportPosition.Internal)
                {
                    // The crosswise barcode is added only for internal reads when requested and
                    // the reader is fitted, even if readUnit did not ask for it.
                    devices |= Co460.SensorFlags.CrossWiseBarcodeReader;
                }

                // Figure out the SecureOps used on read with BLL4
                Bll4.SecureFlags bll4SecurityFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);

                // Read the data carrier
                Co460.TransportPosition primaryDataPos = Co460.TransportPosition.Unknown;
                // SerialNumberOnly skips the technology lookup; both paths return the position
                // where the data was found through primaryDataPos.
                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                {
                    var readFlags = GetBll4ReadFlags(readParams);
                    result = ReadDataCarrierSerialNumberOnly(data_pos, co460TransportOptions, devices, readFlags, bll4SecurityFlags, retriesOnTransientErrors, out primaryDataPos);
                }
                else
                {
                    var technology = GetBll4Technology(readParams.Technology);
                    var readFlags = GetBll4ReadFlags(readParams);
                    result = ReadDataCarrierStandard(data_pos, co460TransportOptions, devices, technology, readFlags, bll4SecurityFlags, retriesOnTransientErrors, out primaryDataPos);
                }

                var pCtx = ProductionContext;
                if (pCtx != null)
                {
                    // An internal-antenna read records the reading head as current position; any
                    // other read position is recorded as External.
                    pCtx.CurrentPosition = result.DataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna ? Co460.TransportPosition.ReadingHead : Co460.TransportPosition.External;
                    pCtx.CurrentTicketPosition2 = primaryDataPos;
                    pCtx.Sensorflags = GetCo460SensorFlags(result.DataCarrier.ReadPosition); // set the senoros to none or to the best guess
                }

                HandleRfidOrientationBarcode(readParams, result.DataCarrier, pCtx);
                HandleTicketEjection(readParams);
                // Clears jam state only after orientation handling and ejection have both
                // succeeded.
                HandleTicketJamError(null); // RESET
            }
            catch (Bll4DeviceException exc)
            {
                // Jam state is updated from the original exception before it is wrapped, so the
                // recorded cause is the device error itself.
                HandleTicketJamError(exc);
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, exc);
            }
            catch (Co460DeviceException exc)
            {
                HandleTicketJamError(exc);
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, exc);
            }
            finally
            {
                // Runs on success and failure alike, so every call traces its elapsed time.
                TimeSpan duration = DateTime.Now - start;
                Trace.Write("Co460DeviceSO.ReadDataCarrier() finished - elapsed " + duration.TotalMilliseconds.ToString(), TraceLevel.Verbose, "Co460", "CDL");
            }

            // Reached only on success, since every caught exception is rethrown wrapped.
            if (Trace.IsActiveLevel("Co460", TraceLevel.Verbose))
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("Co460DeviceSO.ReadDataCarrier() finished -  data-carrier: ");
                sb.Append(result.DataCarrier.Xml);
                Trace.Write(sb.ToString(), TraceLevel.Verbose, "Co460", "CDL");
            }

            return result;
        }
    }
}
