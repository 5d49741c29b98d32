/*
 * Keeps a card and ticket device's fault incidents, chip data access, ticket movement and ticket
 * printing in step with the hardware's reported state. Fault checks re-read card positions,
 * components or exception chains and add or remove one fault code each time, so each fault
 * reflects the latest check. Chip reads and writes go to the BLL4 access object through
 * Co460.ExecuteBll4ActionWithRetry, keyed by the read unit (antenna) involved. Feeding,
 * transporting and ejecting map generic ticket positions to device positions, call the device and
 * then record the new position in the shared production context. Printing dithers, rotates and
 * slices a bitmap, sending a start command before the slices and the write command after them, or
 * leaving the write for later when the production context is covered. A covered production context
 * is installed by AssignNewProductionContext and must be released with ClearProductionContext
 * before another can be installed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;
using Trace = TorvoZo.Common.Trace.Trace;


namespace TorvoZo.Oss.Devices
{
    public partial class Co460DeviceSO : DeviceSO, ICo460Extension, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter, ITicketPrinterDevice, ITicketEraser, ITicketPositioner, ITicketProducer, ITicketPrinter2, ITicketProducer2, ITicketTransporter, ICleanable, IUpdatable, IDrawer, IBll4Configurator, IRFIDReader
    {
        /// <summary>
        /// Leporello empty faults are only re-evaluated while the device is online; in any other
        /// power state the current Leporello1Empty and Leporello2Empty incidents are left exactly
        /// as they are.
        /// </summary>
        private void HandleNoTicketInsertedFaults()
        {
            if (this.PowerState == PowerState.Online)
            {
                CheckTicketInsertedInLeporello1();
                CheckTicketInsertedInLeporello2();
            }
        }

        /// <summary>
        /// A fitted Leporello1 with no ticket in it raises Leporello1Empty, and a fitted one
        /// holding a ticket removes it. If Leporello1 is not fitted, the incident is neither added
        /// nor removed.
        /// </summary>
        private void CheckTicketInsertedInLeporello1()
        {
            if (IsEquippedWith(Co460.UtilisationBits.Leporello1))
            {
                if (IsTicketInPosition(TicketPosition.Leporello1))
                {
                    RemoveFaultIncident(new DeviceFault(DeviceFaultCode.Leporello1Empty));
                }
                else
                {
                    AddFaultIncident(new DeviceFault(DeviceFaultCode.Leporello1Empty)); 
                }
            }
        }

        /// <summary>
        /// Same rule as for Leporello1, applied to the Leporello2 fitting bit, position and fault
        /// code.
        /// </summary>
        private void CheckTicketInsertedInLeporello2()
        {
            if (IsEquippedWith(Co460.UtilisationBits.Leporello2))
            {
                if (IsTicketInPosition(TicketPosition.Leporello2))
                {
                    RemoveFaultIncident(new DeviceFault(DeviceFaultCode.Leporello2Empty));
                }
                else
                {
                    AddFaultIncident(new DeviceFault(DeviceFaultCode.Leporello2Empty));
                }
            }
        }

        /// <summary>
        /// Passing null clears the TicketJam fault, which is how the Eject methods report a
        /// successful eject. Any exception that is not recognised as a jam also clears it.
        /// </summary>
        private void HandleTicketJamError(DeviceException exc)
        {
            if (DeviceExceptionIsCo460TicketJamError(exc))
            {
                AddFaultIncident(new DeviceFault(DeviceFaultCode.TicketJam));
            }
            else
            {
                RemoveFaultIncident(new DeviceFault(DeviceFaultCode.TicketJam));
            }
        }

        /// <summary>
        /// Walks exc and then each InnerException until it finds a Co460TransportException with a
        /// jam-like code. A null exc ends the loop at once and gives false, and so does a chain
        /// with no matching transport exception.
        /// </summary>
        bool DeviceExceptionIsCo460TicketJamError(DeviceException exc)
        {
            bool errorCodeFound = false;

            for (Exception e = exc; e != null; e = e.InnerException)
            {
                Co460TransportException transportExc = e as Co460TransportException;

                if (transportExc != null)
                {
                    // TransportImpossible is treated the same as TicketJam here, so either code
                    // raises the TicketJam fault.
                    if ((transportExc.TransportErrorCode == Co460TransportErrorCode.TicketJam) || 
                        (transportExc.TransportErrorCode == Co460TransportErrorCode.TransportImpossible))
                    {
                        errorCodeFound = true;
                        break;
                    }
                }                
            }
            return errorCodeFound;
        }

        /// <summary>
        /// The fault is removed first and then added again only if the problem is still seen. While
        /// the device is disconnected or in Download state the check is skipped, so the fault stays
        /// cleared.
        /// </summary>
        private void HandleKeycardStackerIncidents()
        {
            RemoveFaultIncident(new DeviceFault(DeviceFaultCode.KeycardStackerError));

            if ((BaseDevice.IsConnected() && BaseDevice.DeviceState != DeviceState.Download))
            {
                // FirstOrDefault gives null when the component list has no KeycardStacker entry,
                // meaning no stacker is expected.
                Co460.ComponentInfo cardStackerComponent = _theDevice.GetComponentInfo().
                        Where((ci) => { return ci.Id == Co460.ComponentId.KeycardStacker; }).FirstOrDefault();

                // A stacker that is listed as a component but has no stacker device object counts
                // as a stacker error.
                if (cardStackerComponent != null && _theDevice.KeycardStackerDevice == null)
                {
                    AddFaultIncident(new DeviceFault(DeviceFaultCode.KeycardStackerError));
                }
            }
        }

        #region implementation of IDataCarrierReader
        /// <summary>
        /// GetId and SendIsoCommand go straight to the BLL4 access object, without the retry helper
        /// used by the other chip calls.
        /// </summary>
        public uint GetId()
        {
            return _bll4DataCarrierAccess.GetId();
        }

        public byte[] SendIsoCommand(byte[] isoCommand)
        {
            return _bll4DataCarrierAccess.SendIsoCommand(isoCommand);
        }

        /// <summary>
        /// The helper runs the lambda with the device and antenna; the result is captured in a
        /// local because the lambda cannot return it. If the lambda never assigns it, null is
        /// returned. The other BLL4 calls below follow the same pattern.
        /// </summary>
        public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
        {
            Bll4.TransactionCounter tc = null;
            Co460.ExecuteBll4ActionWithRetry(_theDevice, antenna, () =>
            {
                tc = _bll4DataCarrierAccess.ReadTransactionCounter(antenna);
            });
            return tc;
        }

        public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
        {
            Bll4.OnlineId oid = null;
            Co460.ExecuteBll4ActionWithRetry(_theDevice, antenna, () => 
            { 
                oid = _bll4DataCarrierAccess.ReadOnlineId(antenna, options); 
            });
            return oid;
        }

        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options)
        {
            PhysicalCardDataCollection pcds = null;
            Co460.ExecuteBll4ActionWithRetry(_theDevice, antenna, () => 
            { 
                pcds = _bll4DataCarrierAccess.ReadCardData(antenna, options); 
            });
            return pcds;
        }
        #endregion

        #region implementation of IDataCardReader
        /// <summary>
        /// The collection itself carries no read unit, so one is taken from its contents before the
        /// retry helper is called.
        /// </summary>
        public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
        {
            PhysicalCardDataCollection pcds = new PhysicalCardDataCollection();

            // Read unit choice: the first Bll4.Directory found in the collection wins, then the
            // first Bll4.Layer; with neither, None is passed to the retry helper.
            Bll4.ReadUnit readUnit = Bll4.ReadUnit.None;
            if (readUnit == Bll4.ReadUnit.None)
            {
                var dir = (cardDatas.OfType<Bll4.Directory>()).FirstOrDefault();
                if (dir != null)
                {
                    readUnit = dir.ReadUnit;
                }
            }
            if (readUnit == Bll4.ReadUnit.None)
            {
                var layer = (cardDatas.OfType<Bll4.Layer>()).FirstOrDefault();
                if (layer != null)
                {
                    readUnit = layer.ReadUnit;
                }
            }

            Co460.ExecuteBll4ActionWithRetry(_theDevice, readUnit, () =>
            {
                // The result replaces the empty collection created above; the caller's collection
                // is only passed in, not filled.
                pcds = _bll4DataCarrierAccess.ReadCardData(cardDatas);
            });

            return pcds;
        }

        /// <summary>
        /// The free-space overloads take the read unit from the argument here, and from
        /// directory.ReadUnit in the methods that follow.
        /// </summary>
        public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(UInt32 chipId, UInt64 serialNumber, Bll4.ReadUnit readUnit)
        {
            Bll4.FreeSpaceDirectory fsDir = null;
            Co460.ExecuteBll4ActionWithRetry(_theDevice, readUnit, () =>
            {
                fsDir = _bll4DataCarrierAccess.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
            });

            return fsDir;
        }

        public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry)
        {
            Bll4.FreeSpaceLayer layer = null;
            Co460.ExecuteBll4ActionWithRetry(_theDevice, directory.ReadUnit, () =>
            {
                layer = _bll4DataCarrierAccess.ReadFreeSpaceLayer(directory, directoryEntry);
            });

            return layer;
        }

        /// <summary>
        /// Writes into an existing free-space layer. directoryFlags and expirationDate are passed
        /// through unchanged to the access object.
        /// </summary>
        public void WriteLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData)
        {
            Co460.ExecuteBll4ActionWithRetry(_theDevice, directory.ReadUnit, () =>
            {
                _bll4DataCarrierAccess.WriteFreeSpaceLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);
            });
        }

        /// <summary>
        /// Returns the layer number the access object allocated. The local starts at 0 and keeps
        /// that value only if the lambda does not assign it.
        /// </summary>
        public int CreateLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData)
        {
            int layerNo = 0;
            Co460.ExecuteBll4ActionWithRetry(_theDevice, directory.ReadUnit, () =>
            {
                layerNo = _bll4DataCarrierAccess.CreateFreeSpaceLayer(directory, directoryFlags, expirationDate, layerData);
            });

            return layerNo;
        }

        public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
        {
            Co460.ExecuteBll4ActionWithRetry(_theDevice, directory.ReadUnit, () =>
            {
                _bll4DataCarrierAccess.DeleteFreeSpaceLayer(directory, layerNumber);
            });
        }

        /// <summary>
        /// The directory returned here carries the ReadUnit that ReadLayer, WriteLayer,
        /// CreateLayer, DeleteLayer and the reservation methods later use for their retries.
        /// </summary>
        public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
        {
            Bll4.Directory dir = null;

            Co460.ExecuteBll4ActionWithRetry(_theDevice, antenna, () => 
            { 
                dir = _bll4DataCarrierAccess.ReadDirectory(antenna); 
            });

            return dir;
        }

        public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
        {
            Bll4.Layer layer = null;

            Co460.ExecuteBll4ActionWithRetry(_theDevice, directory.ReadUnit, () =>
            {
                layer = _bll4DataCarrierAccess.ReadLayer(directory, layerNumber);
            });

            return layer;
        }

        /// <summary>
        /// The overloads taking a Bll4.Directory work on TorvoZo layers; those taking a
        /// FreeSpaceDirectory work on free-space layers. Both kinds retry on the directory's read
        /// unit.
        /// </summary>
        public void WriteLayer(Bll4.Directory directory, int layerNumber, 
                        int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            Co460.ExecuteBll4ActionWithRetry(_theDevice, directory.ReadUnit, () =>
            {
                _bll4DataCarrierAccess.WriteTorvoZoLayer(directory, layerNumber, applicationNumber,
                        companyNumber, layerData, writeFlags);
            });
        }

        /// <summary>
        /// The layer number comes from CreateTorvoZoLayer. As with the free-space variant, 0 is
        /// returned if the lambda never assigns it.
        /// </summary>
        public int CreateLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            int layerNo = 0;

            Co460.ExecuteBll4ActionWithRetry(_theDevice, directory.ReadUnit, () =>
            {
                layerNo = _bll4DataCarrierAccess.CreateTorvoZoLayer(directory, applicationNumber, companyNumber, layerData, writeFlags);
            });

            return layerNo;
        }

        public void DeleteLayer(Bll4.Directory directory, int layerNumber)
        {
            Co460.ExecuteBll4ActionWithRetry(_theDevice, directory.ReadUnit, () =>
            {
                _bll4DataCarrierAccess.DeleteTorvoZoLayer(directory, layerNumber);
            });
        }

        /// <summary>
        /// Reserves a layer sized by fixed and variable bit counts and returns its number. A
        /// reservation can later be released with CancelLayerReservation using that number.
        /// </summary>
        public int ReserveLayer(Bll4.Directory directory, int fixDataBitsCount, int varDataBitsCount, Bll4.WriteFlags writeFlags)
        {
            int layerNo = 0;

            Co460.ExecuteBll4ActionWithRetry(_theDevice, directory.ReadUnit, () =>
            {
                layerNo = _bll4DataCarrierAccess.ReserveTorvoZoLayer(directory, fixDataBitsCount, varDataBitsCount, writeFlags);
            });

            return layerNo;
        }

        public void CancelLayerReservation(Bll4.Directory directory, int layerNumber)
        {
            Co460.ExecuteBll4ActionWithRetry(_theDevice, directory.ReadUnit, () =>
            {
                _bll4DataCarrierAccess.CancelLayerReservation(directory, layerNumber);
            });
        }
        #endregion

        #region implementation of ITicketPositioner
        /// <summary>
        /// The next read of AvailablePositions rebuilds the list from the device's current
        /// utilisation bits.
        /// </summary>
        private void ClearAvailableTicketPositionsCache()
        {            
            lock (_availablePositionsCacheSynchronizer)
            {
                _availablePositionsCache = null;
            }
        }

        /// <summary>
        /// Builds the list from the utilisation bits read once at the start. For example, bits
        /// Leporello1 and TicketTower3 give Internal, Manual, Front, FrontTray, Leporello1, Tray1,
        /// Tray2, Tray3 and Retract.
        /// </summary>
        private TicketPosition[] DetermineAvailableTicketPositions()
        {
            Co460.Utilisation utilization = _theDevice.Utilization;

            List<TicketPosition> positions = new List<TicketPosition>();
            positions.Add(TicketPosition.Internal);
            positions.Add(TicketPosition.Manual);
            positions.Add(TicketPosition.Front);
            positions.Add(TicketPosition.FrontTray); // no extra HW
            if (((utilization.Bits & Co460.UtilisationBits.Leporello1) != 0))
                positions.Add(TicketPosition.Leporello1);
            if ((utilization.Bits & Co460.UtilisationBits.Leporello2) != 0)
                positions.Add(TicketPosition.Leporello2);
            if ((utilization.Bits & Co460.UtilisationBits.ParkPosition1) != 0)
                positions.Add(TicketPosition.ParkPosition1);
            if ((utilization.Bits & Co460.UtilisationBits.ParkPosition2) != 0)
                positions.Add(TicketPosition.ParkPosition2);
            if ((utilization.Bits & Co460.UtilisationBits.TicketTower1) != 0)
                positions.Add(TicketPosition.Tray1);
            // Tray1 can come from either tower bit; the Contains check keeps it from being listed
            // twice when TicketTower1 and TicketTower3 are both set.
            if ((utilization.Bits & Co460.UtilisationBits.TicketTower3) != 0)
            {
                if (!positions.Contains(TicketPosition.Tray1))
                {
                    positions.Add(TicketPosition.Tray1);
                }
                positions.Add(TicketPosition.Tray2);
                positions.Add(TicketPosition.Tray3);
            }
            // Retract is offered only on devices that have Leporello1 fitted.
            if ((utilization.Bits & Co460.UtilisationBits.Leporello1) != 0)
                positions.Add(TicketPosition.Retract);

            return positions.ToArray();
        }

        /// <summary>
        /// The array is built once and cached under the lock, so every caller gets the same array
        /// instance until the cache is cleared.
        /// </summary>
        public TicketPosition[] AvailablePositions
        {
            get 
            {
                lock (_availablePositionsCacheSynchronizer)
                {
                    if (_availablePositionsCache == null)
                    {
                        _availablePositionsCache = DetermineAvailableTicketPositions();
                    }
                    return _availablePositionsCache;
                }
            }
        }

        /// <summary>
        /// Read from the active configuration on each access, so a configuration change shows up
        /// without clearing any cache.
        /// </summary>
        public TicketPosition DefaultEjectPosition
        {
            get
            {
                return MyActiveConfig.EjectPosition;
            }
        }
        #endregion

        #region implementation of ITicketTransporter
        /// <summary>
        /// Tickets taken from a leporello have to be cut off the stack, so CutOneCard is set for
        /// those sources only; every other source gets None.
        /// </summary>
        public void Transport(TicketPosition source, TicketPosition destination)
        {
            TransportOptions options = TransportOptions.None;

            if ((source == TicketPosition.Leporello1) || (source == TicketPosition.Leporello2))
            {
                options = TransportOptions.CutOneCard;
            }
            else
            {
                // use default feed behavior
            }

            this.Transport(source, destination, options);
        }

        /// <summary>
        /// Positions are converted to device positions before any hardware call, so an unsupported
        /// position fails before anything moves.
        /// </summary>
        public void Transport(TicketPosition source, TicketPosition target, TransportOptions options)
        {
            Trace.Write("Co460DeviceSO.Transport() entered", TraceLevel.Verbose, "Co460", "CDL");
            Co460.TransportPosition co460Src = GetCo460SourcePosition(source);
            Co460.TransportPosition co460Trgt = GetCo460TargetPosition(target);
            // This is a plain enum cast: the numeric flag values are reused unchanged as the
            // device's transport options.
            Co460.TransportOptions co460Options = (Co460.TransportOptions)options;

            _theDevice.Transport(co460Src, co460Trgt, co460Options);

            // the ticket is now at the target position, so we update our cached card position
            var carrierProdContext = this.ProductionContext;
            // The cached position changes only after _theDevice.Transport returns; if the
            // transport throws, the context keeps its old position.
            if (carrierProdContext != null)
            {
                carrierProdContext.CurrentPosition = co460Trgt;
            }

            Trace.Write("Co460DeviceSO.Transport() finished", TraceLevel.Verbose, "Co460", "CDL");
        }
        #endregion

        #region implementation of ITicketProducer
        /// <summary>
        /// All Feed overloads run FeedImpl. The finally block checks the leporello even when the
        /// feed throws, so an emptied leporello is still reported.
        /// </summary>
        public void Feed(TicketFeedParams feedParams)
        {
            TicketPosition feedPosition = feedParams.FeedPosition;

            try
            {
                FeedOptions feedOptions = feedParams.FeedOptions;
                // FeedTimeout overrides the configured ManualFeedTimeout only when it has a value.
                // It is used for Manual and External feeds.
                int timeout = MyActiveConfig.ManualFeedTimeout;
                if (feedParams.FeedTimeout.HasValue)
                {
                    timeout = feedParams.FeedTimeout.Value;
                }

                FeedImpl(feedPosition, feedOptions, null, timeout);
            }
            finally
            {
                RaiseTicketRemovedEventOnEmptyLeporello(feedPosition);
            }
        }

        public void Feed(TicketPosition source)
        {
            try
            {
                int manualFeedTimeout = MyActiveConfig.ManualFeedTimeout;

                FeedImpl(source, FeedOptions.None, null, manualFeedTimeout);
            }
            finally
            {
                RaiseTicketRemovedEventOnEmptyLeporello(source);
            }
        }

        public void Feed(TicketPosition source, int timeout)
        {
            try
            {
                FeedImpl(source, FeedOptions.None, null, timeout);
            }
            finally
            {
                RaiseTicketRemovedEventOnEmptyLeporello(source);
            }
        }

        /// <summary>
        /// With a production context present, the feed parameters are recorded first so that later
        /// print steps can read them. The ticketStripe argument is not read in this method.
        /// </summary>
        private void FeedImpl(TicketPosition source, FeedOptions feedOptions, TicketStripe ticketStripe, int manualFeedTimeout)
        {
            Co460ProductionContext co460ProdContext = this.ProductionContext;
            if (co460ProdContext != null)
            {
                // store the feed parameters in the production context
                co460ProdContext.FeedParams = new TicketFeedParams(source, feedOptions);

                // A leporello feed with a ticket stripe pending is deferred: the method returns
                // before any transport, and CurrentPosition keeps its previous value.
                if ((source == TicketPosition.Leporello1) || (source == TicketPosition.Leporello2))
                {
                    if (co460ProdContext.TicketStripe != null)
                    {
                        // we don't feed immediately as we need to print first
                        return;
                    }
                }
            }

            Co460.TransportPosition sourcePos = GetCo460SourcePosition(source);
            Co460.TransportOptions transportOptions = GetCo460TransportOptions(feedOptions);

            // Each source needs a different step before the transport: Manual waits for an
            // insertion, External waits for a carrier at the external antenna, and leporellos cut
            // a ticket. A failed wait throws NoTicket before anything moves.
            if (source == TicketPosition.Manual)
            {
                if (!this.WaitForTicketInserted(source, manualFeedTimeout))
                {
                    throw new DeviceException(DeviceErrorCode.NoTicket);
                }
            }
            else if (source == TicketPosition.External)
            {
                // ScanAntennas is limited to the external antenna and the feed timeout; any other
                // result, including a timeout, is treated as no ticket.
                Bll4.ReadUnit foundUnit = _bll4DataCarrierAccess.ScanAntennas(Bll4.ReadUnit.ExternalAntenna, manualFeedTimeout);
                if (foundUnit != Bll4.ReadUnit.ExternalAntenna)
                {
                    throw new DeviceException(DeviceErrorCode.NoTicket);
                }
                // the next transport command will move the carrier from the antenna region into the reader position
            }
            else if ((source == TicketPosition.Leporello1) || (source == TicketPosition.Leporello2))
            {
                // for leporellos we also cut/separate one ticket before feeding it
                transportOptions |= Co460.TransportOptions.CutOneCard;
            }
            else
            {
                // no wait needed
            }

            // Every successful feed ends at the internal position, whatever the source.
            _theDevice.Transport(sourcePos, Co460.TransportPosition.Internal, transportOptions);

            // the ticket is now at the internal position, so we update our cached card position
            if (co460ProdContext != null)
            {
                co460ProdContext.CurrentPosition = Co460.TransportPosition.Internal;
            }
        }

        /// <summary>
        /// A ticket already present at the requested position returns true straight away. Otherwise
        /// the method waits for one insertion event and returns true only if that event names the
        /// same position.
        /// </summary>
        private bool WaitForTicketInserted(TicketPosition position, int timeout)
        {
            bool cardInserted = false;

            Co460.CardPositions curTicketPositions = _theDevice.GetCardPositions();
            // Manual and Front are both checked against the slot sensor. Positions not listed
            // here, such as ParkPosition1 or External, always go on to the event wait.
            if ((position == TicketPosition.Manual && curTicketPositions.Slot != Co460.CardType.NoCard) ||
                (position == TicketPosition.Front && curTicketPositions.Slot != Co460.CardType.NoCard) ||
                (position == TicketPosition.Leporello1 && curTicketPositions.Leporello1 != Co460.CardType.NoCard) ||
                (position == TicketPosition.Leporello2 && curTicketPositions.Leporello2 != Co460.CardType.NoCard) ||
                (position == TicketPosition.Tray1 && curTicketPositions.Tray1 != Co460.CardType.NoCard))
            {
                cardInserted = true;
            }
            else
            {
                try
                {
                    // install queue BEFORE switching to manual mode
                    lock (_cardInsertedQueueSynchronizer)
                    {
                        // The queue is created under the same lock that is used to clear it
                        // afterwards.
                        _cardInsertedQueue = new BlockingQueue<TicketInsertedEventArgs>();
                    }

                    TicketInsertedEventArgs cia = null;
                    // The wait is the given timeout plus 100 in the same units. If that wait times
                    // out, the catch below turns it into false.
                    cia = _cardInsertedQueue.Dequeue(timeout + 100);
                    // An insertion at a different position ends the wait with false; the method
                    // does not keep waiting for the requested position.
                    if (cia.Position == position)
                    {
                        cardInserted = true;
                    }
                }
                catch (TimeoutException)
                {
                }
                finally
                {
                    // The queue field is set back to null whether the wait succeeded, timed out or
                    // failed.
                    lock (_cardInsertedQueueSynchronizer)
                    {
                        _cardInsertedQueue = null;
                    }
                }
            }

            return cardInserted;
        }
        #endregion

        #region implementation of ITicketEjector
        /// <summary>
        /// Ejects to the configured eject position. Success clears the TicketJam fault; a
        /// DeviceException sets or clears it according to its inner exceptions and is then
        /// rethrown.
        /// </summary>
        public void Eject()
        {
            try
            {
                EjectImpl(MyActiveConfig.EjectPosition, TransportOptions.None);
                HandleTicketJamError(null);
            }
            catch (DeviceException exc)
            {
                HandleTicketJamError(exc);
                throw;
            }
        }

        public void Eject(TicketEjectParams ejectParams)
        {
            if (ejectParams == null)
            {
                throw new ArgumentNullException("ejectParams");
            }

            try
            {
                // A null EjectPosition in the parameters falls back to the configured eject
                // position.
                TicketPosition ejectPosition = MyActiveConfig.EjectPosition;
                if (ejectParams.EjectPosition.HasValue)
                {
                    ejectPosition = ejectParams.EjectPosition.Value;
                }
                EjectImpl(ejectPosition, TransportOptions.None);
                HandleTicketJamError(null);
            }
            catch (DeviceException exc)
            {
                HandleTicketJamError(exc);
                throw;
            }
        }

        /// <summary>
        /// Same jam-fault handling as the other overloads, but with the destination given by the
        /// caller.
        /// </summary>
        public void Eject(TicketPosition destination)
        {
            try
            {
                EjectImpl(destination, TransportOptions.None);
                HandleTicketJamError(null);
            }
            catch (DeviceException exc)
            {
                HandleTicketJamError(exc);
                throw;
            }
        }

        /// <summary>
        /// Ejecting is a transport from Internal to the destination. Both device exception types
        /// are wrapped in TicketEjectError, keeping the original as inner exception so that
        /// HandleTicketJamError can still find transport errors in the chain.
        /// </summary>
        private void EjectImpl(TicketPosition destination, TransportOptions options)
        {
            try
            {
                Transport(TicketPosition.Internal, destination, options);
            }
            catch (Co460DeviceException exc)
            {
                throw new DeviceException(DeviceErrorCode.TicketEjectError, exc);
            }
            catch (DeviceException exc)
            {
                throw new DeviceException(DeviceErrorCode.TicketEjectError, exc);
            }
        }

        #endregion

        #region implementation of ITicketTicketPositionDetector
        /// <summary>
        /// Reads all sensor positions from the device once and checks the one that was asked for.
        /// An empty sensor reports NoCard.
        /// </summary>
        public bool IsTicketInPosition(TicketPosition position)
        {
            bool found = false;
            Co460.CardPositions curTicketPositions = _theDevice.GetCardPositions();

            switch (position)
            {
                // Manual and Front share the slot sensor, so a ticket in the slot counts as
                // present at both positions.
                case TicketPosition.Manual:
                    found = (curTicketPositions.Slot != Co460.CardType.NoCard);
                    break;
                case TicketPosition.Front:
                    found = (curTicketPositions.Slot != Co460.CardType.NoCard);
                    break;
                case TicketPosition.Internal:
                    found = (curTicketPositions.ReadPos != Co460.CardType.NoCard);
                    break;
                case TicketPosition.Leporello1:
                    found = (curTicketPositions.Leporello1 != Co460.CardType.NoCard);
                    break;
                case TicketPosition.Leporello2:
                    found = (curTicketPositions.Leporello2 != Co460.CardType.NoCard);
                    break;
                case TicketPosition.ParkPosition1:
                    found = (curTicketPositions.ParkPosition1 != Co460.CardType.NoCard);
                    break;
                case TicketPosition.ParkPosition2:
                    found = (curTicketPositions.ParkPosition2 != Co460.CardType.NoCard);
                    break;
                case TicketPosition.Tray1:
                    found = (curTicketPositions.Tray1 != Co460.CardType.NoCard);
                    break;
                // Positions without a sensor here, for example FrontTray, Tray2, Tray3 or Retract,
                // are reported as empty.
                default:
                    found = false;
                    break;
            }

            return found;
        }

        /// <summary>
        /// With suppressException set, a DeviceException is traced as a warning and the position
        /// counts as empty. Without it, the exception is rethrown.
        /// </summary>
        public bool IsTicketInPosition(TicketPosition position, bool suppressException)
        {
            bool found = false;

            try
            {
                found = this.IsTicketInPosition(position);
            }
            catch (DeviceException exc)
            {
                if (suppressException)
                {
                    Trace.Write(String.Format("Co460DeviceSO.IsTicketInPosition() error: {0}", exc.Message), 
                                TraceLevel.Warning, "Co460", "CDL");
                }
                else
                {
                    throw;
                }
            }

            return found;
        }

        /// <summary>
        /// Returns true at the first position that holds a ticket. An empty list gives false. When
        /// exceptions are suppressed, a position that fails counts as empty and the search moves
        /// on.
        /// </summary>
        public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
        {
            bool found = false;
            foreach (TicketPosition pos in positionList)
            {
                found = IsTicketInPosition(pos, suppressException);
                if (found)
                {
                    break;
                }
            }
            return found;
        }
        #endregion

        #region implementation of ITicketPrinter & ITicketPrinter2
        /// <summary>
        /// Unlike AvailablePositions, this list is rebuilt on every read and leaves out FrontTray,
        /// the trays and Retract.
        /// </summary>
        public TicketPosition[] SupportedTicketPositions
        {
            get 
            {
                Co460.Utilisation utilization = _theDevice.Utilization;

                List<TicketPosition> positions = new List<TicketPosition>();
                positions.Add(TicketPosition.Internal);
                positions.Add(TicketPosition.Manual);
                positions.Add(TicketPosition.Front);
                if ((utilization.Bits & Co460.UtilisationBits.Leporello1) != 0)
                    positions.Add(TicketPosition.Leporello1);
                if ((utilization.Bits & Co460.UtilisationBits.Leporello2) != 0)
                    positions.Add(TicketPosition.Leporello2);
                if ((utilization.Bits & Co460.UtilisationBits.ParkPosition1) != 0)
                    positions.Add(TicketPosition.ParkPosition1);
                if ((utilization.Bits & Co460.UtilisationBits.ParkPosition2) != 0)
                    positions.Add(TicketPosition.ParkPosition2);

                return positions.ToArray();
            }
        }

        public TicketPrinterCapabilities TicketPrinterCapabilities
        {
            get { return this.Capabilities.PrintingCaps; }
        }

        /// <summary>
        /// Both arguments are checked before anything is sent to the device. The caller's bitmap is
        /// never changed, because the dithering and rotation below work on a disposable clone.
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

            // This reuses the shared production context when there is one and replaces its print
            // parameters with printParams.
            Co460ProductionContext co460ProdContext = this.CreatePrintContext(printParams);

            // we first clone the imprint bitmap in order to not modify the original bitmap data...
            using (Bitmap clonedBitmap = (Bitmap)imprint.Clone())
            {
                // convert the bitmap to a 1-bit bitmap using the error diffusion algorithm 
                DeviceHelper.DitherBitmap(clonedBitmap, "Co460");

                // rotate double-decor images (so they appear head-down if the ticket is inserted the other way)
                if (this.DetermineImprintRotation(this.MyActiveConfig, co460ProdContext))
                {
                    DeviceHelper.RotateImage(clonedBitmap);
                }

                // send bitmap data
                this.SendBitmapData(clonedBitmap, co460ProdContext);
            }

            // In covered production only the bitmap has been sent at this point, and the write
            // command is left to the code driving the covered production.
            if (!co460ProdContext.CoveredProduction)
            {
                // send write/print command
                this.SendWriteCard(co460ProdContext);
            }
        }

        /// <summary>
        /// Refuses to run while a production has already sent its start command, because the test
        /// pattern would go into that production's buffer.
        /// </summary>
        public void PrintTestCard(TicketTestCardParams printParams)
        {
            Co460ProductionContext co460ProdContext = this.ProductionContext;
            if (co460ProdContext != null && co460ProdContext.StartCommandDone)
            {
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
            }

            int testCardNumber = GetCo460TestCardNumber(printParams);

            Co460Config co460Config = this.MyActiveConfig;

            // Intensity and pressure come from the configuration unless overridden, and are cast
            // to byte. An unchecked cast keeps the low eight bits, so 300 would become 44.
            byte printIntensity = (byte)co460Config.PrintIntensityPercent;
            if (printParams.PrintIntensity.HasValue)
            {
                printIntensity = (byte)printParams.PrintIntensity.Value;
            }
            byte printHeadPressure = (byte)co460Config.PrintAndErasePressure;
            if (printParams.PrintHeadPressure.HasValue)
            {
                printHeadPressure = (byte)printParams.PrintHeadPressure.Value;
            }

            // The test card stays internal unless printParams.Eject is set, in which case it goes
            // to the configured eject position.
            Co460.TransportPosition targetPos1 = Co460.TransportPosition.Internal;
            if (printParams.Eject)
            {
                targetPos1 = GetCo460TargetPosition(co460Config.EjectPosition);
            }

            // Command order for a test card: start download with a cleared buffer, draw the
            // numbered test pattern, then write with CutOneCard and without error checking.
            _theDevice.StartTicketDataDownload(Co460.TransportPosition.Internal, targetPos1,
                                               Co460.SensorFlags.None, Co460.PrintOptions.ClearBuffer);
            _theDevice.DrawTestPattern((byte)testCardNumber);

            _theDevice.WriteCard(Co460.SensorFlags.None, Co460.CodingOptions.CutOneCard, Co460.CodingErrorOption.NoCheck, printIntensity, printHeadPressure);
        }

        /// <summary>
        /// CreatePrintContext(null) leaves the print parameters of an existing context unchanged.
        /// Without a shared context, a temporary non-covered context is used.
        /// </summary>
        public void ClearPrintBuffer()
        {
            Co460ProductionContext co460ProdContext = CreatePrintContext(null);

            if (co460ProdContext.CoveredProduction)
            {
                // we can delay and cover the complete production
                if (!co460ProdContext.StartCommandDone)
                {
                    // Before the start command, the clear is only recorded as a flag in
                    // PrintAction, for the covered production to carry out later.
                    co460ProdContext.PrintParams.PrintAction = co460ProdContext.PrintParams.PrintAction | TicketPrintAction.ClearPrintBuffer;
                }
                else
                {
                    // After the start command the clear is sent at once, with the production's
                    // current position, destination and sensor flags, so those settings are kept.
                    _theDevice.StartTicketDataDownload(co460ProdContext.CurrentPosition, co460ProdContext.Destination,
                                                       co460ProdContext.Sensorflags, Co460.PrintOptions.ClearBuffer);
                }
            }
            else
            {
                // legacy code
                _theDevice.StartTicketDataDownload(Co460.TransportPosition.Internal, Co460.TransportPosition.Internal,
                                                   Co460.SensorFlags.None, Co460.PrintOptions.ClearBuffer);
            }
        }

        /// <summary>
        /// Sends a new imprint to the printer without a write command. The write is issued later,
        /// through PrintTicket(TicketPrintParams) or the covered production.
        /// </summary>
        public void UpdatePrintBuffer(Bitmap imprint)
        {
            if (imprint == null)
            {
                throw new ArgumentNullException("imprint");
            }

            Co460ProductionContext co460ProdContext = CreatePrintContext(null);

            if (!co460ProdContext.CoveredProduction)
            {
                // Outside covered production, every PrintAction flag except UpdatePrintBuffer and
                // PrintTicket is cleared. For example, ClearPrintBuffer | PrintTicket becomes
                // PrintTicket.
                co460ProdContext.PrintParams.PrintAction = co460ProdContext.PrintParams.PrintAction & 
                    (TicketPrintAction.UpdatePrintBuffer | TicketPrintAction.PrintTicket);
            }

            // we first clone the imprint bitmap in order to not modify the original bitmap data...
            using (Bitmap clonedBitmap = (Bitmap)imprint.Clone())
            {
                // convert the bitmap to a 1-bit bitmap using the error diffusion algorithm 
                DeviceHelper.DitherBitmap(clonedBitmap, "Co460");

                // rotate double-decor images (so they appear head-down if the ticket is inserted the other way)
                if (this.DetermineImprintRotation(this.MyActiveConfig, co460ProdContext))
                {
                    DeviceHelper.RotateImage(clonedBitmap);
                }

                // send bitmap data
                SendBitmapData(clonedBitmap, co460ProdContext);
            }
        }

        /// <summary>
        /// Rotation happens when the configured imprint direction and the ticket's insertion
        /// orientation disagree. An Unknown insertion is treated like Native: config Reversed with
        /// insertion Unknown rotates, config Native with insertion Unknown does not. Any other
        /// combination of values leaves rotation off.
        /// </summary>
        private bool DetermineImprintRotation(Co460Config co460Config, Co460ProductionContext co460ProductionContext)
        {
            if (co460Config == null)
            {
                throw new ArgumentNullException("co460Config");
            }
            if (co460ProductionContext == null)
            {
                throw new ArgumentNullException("co460ProductionContext");
            }

            Trace.Write($"Co460DeviceSO.DetermineImprintRotation() - 'Co460Config.ImprintOrientation'={co460Config.ImprintDirection} " + 
                        $"'Co460ProductionContext.InsertionOrientation'={co460ProductionContext.InsertionOrientation}", 
                        TraceLevel.Verbose, TraceGroup, "CDL");

            bool rotateImprint = false;
            if (co460Config.ImprintDirection == Co460Config.ImprintOrientation.Native &&
                co460ProductionContext.InsertionOrientation == TicketInsertionOrientation.Native)
            {
                rotateImprint = false;
            }
            else if (co460Config.ImprintDirection == Co460Config.ImprintOrientation.Native &&
                (co460ProductionContext.InsertionOrientation == TicketInsertionOrientation.Unknown))
            {
                rotateImprint = false;
            }
            else if (co460Config.ImprintDirection == Co460Config.ImprintOrientation.Native &&
                co460ProductionContext.InsertionOrientation == TicketInsertionOrientation.Reversed)
            {
                rotateImprint = true;
            }
            else if ((co460Config.ImprintDirection == Co460Config.ImprintOrientation.Reversed) &&
                (co460ProductionContext.InsertionOrientation == TicketInsertionOrientation.Unknown))
            {
                rotateImprint = true;
            }
            else if ((co460Config.ImprintDirection == Co460Config.ImprintOrientation.Reversed) &&
                (co460ProductionContext.InsertionOrientation == TicketInsertionOrientation.Native))
            {
                rotateImprint = true;
            }
            else if ((co460Config.ImprintDirection == Co460Config.ImprintOrientation.Reversed) &&
                (co460ProductionContext.InsertionOrientation == TicketInsertionOrientation.Reversed))
            {
                rotateImprint = false;
            }

            Trace.Write($"Co460DeviceSO.DetermineImprintRotation() - 'RotateImprint'={rotateImprint}", 
                        TraceLevel.Verbose, TraceGroup, "CDL");

            return rotateImprint;
        }

        /// <summary>
        /// Turns the 1-bit bitmap into layout bytes, sends the start command, and then sends slices
        /// from top to bottom. Each slice is placed at its own line index, so blank lines between
        /// slices are never sent.
        /// </summary>
        private void SendBitmapData(Bitmap imprint, Co460ProductionContext prodContext)
        {
            if (imprint == null)
            {
                throw new ArgumentNullException("imprint");
            }
            if (prodContext == null)
            {
                throw new ArgumentNullException("myContext");
            }

            Trace.Write("Co460DeviceSO.SendBitmapData()entered", TraceLevel.Verbose, TraceGroup, "CDL");
            int bytesPerLine;
            // bytesPerLine is set by GetLayoutBits and is the row stride used for every offset in
            // GetBitmapSlice.
            byte[] layoutBits = Co460.GetLayoutBits(imprint, out bytesPerLine);

            // fixing a Co460 specific issue i.e. we need to send a start command BEFORE starting to send the bitmap
            SendStartCommand(prodContext);

            // To avoid swallowed bitmaps and report how much data has been sent so far, we only send bitmap slices which don't exceed
            // a maximum width of 5 blank lines. This allows a sequence of calls to GetBitmapSlice() to find the next non-blank slice 
            // with read blank lines,
            int startIndex = 0; // the first bitmap line to send
            // Each pass sends one slice and continues from the line just after it. A slice of
            // height 0 means no inked line was left.
            while (true)
            {
                int sliceIndex;
                int sliceHeight;
                byte[] bitmapSlice = GetBitmapSlice(layoutBits, startIndex, bytesPerLine, imprint.Height, out sliceIndex, out sliceHeight);
                if (sliceHeight > 0)
                {
                    _theDevice.SetBitmapData(0, sliceIndex, imprint.Width, sliceHeight,
                                            (byte)0, Co460.BitmapAttributes.None, bitmapSlice);
                }
                
                // next start index..
                startIndex = sliceIndex + sliceHeight;
                // Stops once the bottom of the bitmap is reached or no further ink was found, so
                // an all-blank bitmap ends after the first pass with nothing sent.
                if (startIndex >= imprint.Height || sliceHeight <= 0)
                {
                    break;
                }
            }

            Trace.Write("Co460DeviceSO.SendBitmapData() finished", TraceLevel.Verbose, TraceGroup, "CDL");
        }

        private byte[] GetBitmapSlice(byte[] bitmap, int line, int bytesPerLine, int bitmapHight, out int indexY, out int height)
        {
            int countMaxBlankLines = 0; // blanked lines with minimal 6 bitmap lines
            int breakAt = -1; // break and take bitmap bytes starting form here
            int i = line;
            indexY = line;

            while (i < bitmapHight && countMaxBlankLines < 5)
            {
                int pos = i * bytesPerLine;
                bool empty = true;
                for (int iByte = 0; iByte < bytesPerLine; iByte++)
                {
                    // The whole line is scanned even after a non-255 byte is found; only whether
                    // any such byte exists matters.
                    if (bitmap[pos + iByte] != 255)
                    {
                        empty = false;
                    }
                }
                if (empty)
                {
                    if (breakAt >= 0)
                    {
                        countMaxBlankLines++;
                    }
                    else
                    {
                        indexY++;
                    }
                }
                else
                {
                    breakAt = i;
                }
                i++;
            }

            if (breakAt >= 0)
            {
                // Trailing blank lines are never part of a slice. The next slice starts right
                // after breakAt and skips them as leading blanks.
                height = breakAt - indexY + 1;
            }
            else
            {
                height = 0;
            }

            // With height 0, an empty array is made and the copy moves nothing, even if indexY has
            // reached the end of the bitmap.
            byte[] slice = new byte[height * bytesPerLine];
            Array.Copy(bitmap, indexY * bytesPerLine, slice, 0, height * bytesPerLine);

            return slice;
        }

        /// <summary>
        /// Outside covered production this sends the start command and then the write command. In
        /// covered production it sends only the start command and returns Ejected false.
        /// </summary>
        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
        {
            TicketPrintResult result = new TicketPrintResult();
            result.Ejected = false;

            Co460ProductionContext co460ProdContext = CreatePrintContext(printParams);

            if (!co460ProdContext.CoveredProduction)
            {
                // Outside covered production, the action is reduced to PrintTicket alone, dropping
                // any flags such as ClearPrintBuffer that were set earlier.
                co460ProdContext.PrintParams.PrintAction = TicketPrintAction.PrintTicket;
            }

            SendStartCommand(co460ProdContext);

            if (!co460ProdContext.CoveredProduction)
            {
                SendWriteCard(co460ProdContext);

                // Ejected is worked out from the destination, not from a sensor: any destination
                // other than Internal counts as ejected.
                result.Ejected = (co460ProdContext.Destination != Co460.TransportPosition.Internal);
            }

            return result;
        }

        [Obsolete("remove this function!!!")]
        private Co460ProductionContext CreatePrintContext(TicketPrintParams printParams)
        {
            Co460ProductionContext co460ProdContext;

            // When a shared context exists it is returned with its other settings unchanged; a
            // null printParams keeps its existing print parameters.
            if (_productionContext != null)
            {
                co460ProdContext = _productionContext;
                if (printParams != null)
                {
                    co460ProdContext.PrintParams = printParams;
                }
            }
            else
            {
    #pragma warning disable 612, 618
                TicketFeedParams feedParams = new TicketFeedParams();
                DataCarrierWriteParams dwParams = new DataCarrierWriteParams();
                dwParams.Eject = false;
                dwParams.Verify = false;
                TicketPrintParams prntParams;
                if (printParams != null)
                {
                    prntParams = printParams;
                }
                else
                {
                    prntParams = new TicketPrintParams();
                    prntParams.Eject = false;
                }
                // This fallback context is only returned, not stored in _productionContext, so
                // each call without a shared context builds a new one, starting and ending at
                // Internal.
                co460ProdContext = new Co460ProductionContext(null, null, prntParams);

                // we take "our Id" as the current position i.e. ==> we have no Feed() call
                co460ProdContext.CurrentPosition = Co460.TransportPosition.Internal;
                co460ProdContext.Destination = Co460.TransportPosition.Internal;

                // When Eject is requested, the destination is taken from the configured eject
                // position.
                if (prntParams.Eject)
                {
                    // clear after print
                    co460ProdContext.Destination = GetCo460TargetPosition(this.MyActiveConfig.EjectPosition);
                }
            }

            return co460ProdContext;
        }

        /// <summary>
        /// Only one production context can be active. A second assignment throws
        /// TicketProductionInterference until ClearProductionContext has run. An assigned context
        /// is always marked as covered production.
        /// </summary>
        private void AssignNewProductionContext(Co460ProductionContext productionContext)
        {
            if (productionContext == null)
            {
                throw new ArgumentNullException("productionContext");
            }

            lock(_productionContextSynchronizer)
            {
                if (_productionContext != null)
                {
                    throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
                }

                _productionContext = productionContext;

                // just for covering production...
                _productionContext.CoveredProduction = true;
            }
        }

        /// <summary>
        /// Disposes the active context and frees the slot for the next AssignNewProductionContext;
        /// when no context is active it does nothing.
        /// </summary>
        private void ClearProductionContext()
        {
            lock (_productionContextSynchronizer)
            {
                if (_productionContext != null)
                {
                    _productionContext.Dispose();
                    _productionContext = null;
                }
            }
        }
        #endregion
    }
}
