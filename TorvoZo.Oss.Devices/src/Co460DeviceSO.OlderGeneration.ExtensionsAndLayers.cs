/*
 * Converts a data carrier's RF, magnetic and barcode layers into byte records, track objects and
 * barcode blocks, and queues them on the underlying device. It also implements ticket erasing, the
 * cash drawer, cleaning, ticket removed and inserted events, equipment queries, ticket discarding,
 * magnetic sample retrieval, fresh air and heating limits, BLL4 configuration and RFID access,
 * mostly as thin calls to the device field or the BLL4 access field. The layer senders only queue
 * data. The public writes shown here wrap queued data the same way: they send a start command
 * first, then the data, and finally a write command. Erase and magnetic operations consult the
 * production context first, and either refuse to run or act on the position it records. Event
 * handler lists are updated without locks, using a compare-and-swap loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Diagnostics;
using TorvoZo.Oss.SolidManifest;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Communication.Directories;
using TorvoZo.Oss.Communication.Protocols;
using TorvoZo.Oss.Communication.Devices;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Logging.Logging;
using TorvoZo.Oss.Devices.Co460ModelSpec;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.DataCarriers.Layers;
using System.Security.Cryptography;

/// @{
/// @addtogroup DevSO SmartObjects (Device)
/// @}
/// @ingroup DevSO
/// @{
namespace TorvoZo.Oss.Devices
{
    #region class Co460DeviceSO
    /// <summary>
	/// SmartObject component for handling a CO460 printer/encoder/reader.
	/// </summary>
	public partial class Co460DeviceSO : DeviceSO,
        IDataCarrierReaderAsync,
        ITicketPrinter, ITicketEraser, ITicketPositioner,
        ITicketProducer, ITicketPrinterDevice,
        IDataCarrierReader, IDataCarrierWriter,
        ITicketPrinter2, ITicketProducer2, ITicketTransporter,
        ITicketDetector, ICo460Extension,
        ICleanable, IUpdatable, IDrawer, IRFIDReader, IBll4Configurator
    {
        #region private methods
        /// <summary>
        /// Queues RF layer records in two passes. The first pass queues an identification record
        /// for each layer marked WriteExisting or Rewrite. The second pass queues a full write
        /// record for each layer marked WriteNew or Rewrite. A Rewrite layer therefore produces
        /// both records, with the identification record first. Layers with any other action are
        /// skipped, and an empty layer list queues nothing.
        /// </summary>
        private void SendTorvoZoLayer(DataCarrier dataCarrier, bool verify)
		{
			// All RF layers are fetched once, whatever their action; each loop below filters by
			// LayerAction.
			IList<RFLayer> rfLayers = dataCarrier.RetrieveLayers<RFLayer>();
			foreach (RFLayer rfLayer in rfLayers)
			{
				if (rfLayer.LayerAction == LayerAction.WriteExisting || rfLayer.LayerAction == LayerAction.Rewrite)
				{
					Bll4.ReadUnit readUnit = Bll4DataCarrierAccess.ExtractBll4ReadUnit(dataCarrier);

                    // cardId object
                    DataCarrierDescriptor id = (DataCarrierDescriptor)dataCarrier.Identification;
                    // The identification record is 18 bytes: the fixed byte 0x4B, the read unit (2
                    // bytes), the chip id (1), the serial number (8), the layer number (1) and
                    // five bytes for the local day, month, year offset, hour and minute. The
                    // capacity of 100 only presizes the list.
                    List<byte> cardId = new List<byte>(100);
                    cardId.Add(0x4B);
                    // BitConverter returns bytes in host order, so on a little-endian host tmp[1]
                    // is the high byte and the read unit is written high byte first; for example,
                    // a value of 2 becomes 0x00, 0x02. Only the low 16 bits survive the cast to
                    // short.
                    byte[] tmp = BitConverter.GetBytes((short)readUnit);
                    cardId.Add(tmp[1]);
                    cardId.Add(tmp[0]);
                    // Only the low byte of the chip id is kept.
                    cardId.Add((byte)id.ChipId);
                    // Reading the eight serial number bytes from index 7 down to 0 writes the
                    // number most significant byte first on a little-endian host.
                    byte[] tmp2 = BitConverter.GetBytes((long)id.SerialNumber);
                    for (int k = 0; k < 8; k++)
                    {
                        cardId.Add(tmp2[7 - k]);
                    }
                    // Only the low byte of the layer number is kept.
                    cardId.Add((byte)rfLayer.LayerNumber);
                    // The clock is read separately for each record, so the records of one call can
                    // carry different minutes if the call crosses a minute boundary.
                    DateTime date = DateTime.Now;
                    cardId.Add((byte)date.Day);
                    cardId.Add((byte)date.Month);
                    // The year is stored as its offset from 1900 in a single byte; the cast wraps
                    // once that offset exceeds 255.
                    cardId.Add((byte)(date.Year - 1900));
                    cardId.Add((byte)date.Hour);
                    cardId.Add((byte)date.Minute);
                    // Each record goes to the device on its own. This method neither starts nor
                    // finishes the ticket transaction.
                    _theDevice.SetKeycardData(cardId.ToArray());
				}
			}

			// layers to be written
			foreach (RFLayer rfLayer in rfLayers)
			{
				// In the second pass, Rewrite layers appear again, so they get a write record
				// after their identification record.
				if (rfLayer.LayerAction == LayerAction.WriteNew || rfLayer.LayerAction == LayerAction.Rewrite)
				{
					// The flags are built per layer. For example, verify true with application
					// number 32 gives Verify | OnCardCompatibility and never SecureOnly, even on a
					// secure carrier. Application number 5 on a secure carrier with verify false
					// gives only SecureOnly.
					Bll4.WriteFlags writeOptions = Bll4.WriteFlags.None;
					if (verify)
					{
						writeOptions |= Bll4.WriteFlags.Verify;
					}
					if (rfLayer.ApplicationNumber == 32)
					{
						writeOptions |= Bll4.WriteFlags.OnCardCompatibility;
					}
					// A null SecurityInfo counts as not secure, so SecureOnly is added only when
					// security info exists, reports Secure, and the application number is neither
					// 31 nor 32.
					if (dataCarrier.SecurityInfo != null && dataCarrier.SecurityInfo.Secure && 
						rfLayer.ApplicationNumber != 31 &&
						rfLayer.ApplicationNumber != 32)
					{
						writeOptions |= Bll4.WriteFlags.SecureOnly;
					}

					Bll4.ReadUnit readUnit = Bll4DataCarrierAccess.ExtractBll4ReadUnit(dataCarrier);
					DataCarrierDescriptor id = (DataCarrierDescriptor)dataCarrier.Identification;
					
                    // The write record holds, in order: 0x4A, the read unit (2 bytes), the chip id
                    // (1), the serial number (8), a zero card type byte, the company number (2),
                    // the application number (2), five date and time bytes, and one flag byte.
                    // Next come a two-byte length and the fixed data, then the bytes 1 and 0, then
                    // a two-byte length and the variable data. Multi-byte fields use the same
                    // high-byte-first order as the identification record.
                    List<byte> cardData = new List<byte>(512);
				    cardData.Add(0x4A);
				    byte[] tmp = BitConverter.GetBytes((short)readUnit);
				    cardData.Add(tmp[1]);
				    cardData.Add(tmp[0]);
				    cardData.Add((byte)id.ChipId);
				    byte[] tmp2 = BitConverter.GetBytes((long)id.SerialNumber);
				    for (int k = 0; k < 8; k++)
				    {
					    cardData.Add(tmp2[7 - k]);
				    }
                    cardData.Add((byte)0);      // card type
				    // The company and application numbers are cast to short, so only their low 16
				    // bits are written, high byte first on a little-endian host.
				    byte[] tmpCompany = BitConverter.GetBytes((short)rfLayer.CompanyNumber);
                    cardData.Add(tmpCompany[1]);
                    cardData.Add(tmpCompany[0]);
				    byte[] appNo = BitConverter.GetBytes((short)rfLayer.ApplicationNumber);
				    cardData.Add(appNo[1]);
				    cardData.Add(appNo[0]);
				    DateTime date = DateTime.Now;
				    cardData.Add((byte)date.Day);
					cardData.Add((byte)date.Month);
					cardData.Add((byte)(date.Year - 1900));
					cardData.Add((byte)date.Hour);
					cardData.Add((byte)date.Minute);
					// Only the low eight bits of the flag set fit into this byte.
					cardData.Add((byte)writeOptions);

				    // The length comes from DataBits.Length and is written as two bytes, high
				    // first; for example, 300 becomes 0x01, 0x2C. Any bits above 16 are lost. The
				    // data itself is appended only when the length is nonzero, so an empty layer
				    // contributes just two zero bytes.
				    int counter = rfLayer.DataBits.Length;
				    cardData.Add((byte)(counter >> 8));
				    cardData.Add((byte)counter);
				    if (counter > 0)
				    {
					    cardData.AddRange(rfLayer.GetData());
				    }

				    // The variable part always gets its fixed prefix 1, 0 and a length, even when
				    // the length is 0. The length is encoded the same way as the fixed data
				    // length.
				    int counter2 = rfLayer.VariableDataBits.Length;
				    cardData.Add((byte)1);
				    cardData.Add((byte) 0);
				    cardData.Add((byte)(counter2 >> 8));
				    cardData.Add((byte)counter2);
				    if (counter2 > 0)
				    {
					    cardData.AddRange(rfLayer.GetVariableData());
				    }
                    _theDevice.SetKeycardData(cardData.ToArray());
                }
            }
        }
        /// <summary>
        /// Queues magnetic tracks in two passes. WriteExisting tracks are queued first, each with
        /// an empty TrackData. WriteNew and Rewrite tracks follow, with their layer data. Unlike
        /// the RF sender, a Rewrite track is queued only once, in the second pass. Other actions
        /// are ignored.
        /// </summary>
        private void SendMagneticLayer(DataCarrier dataCarrier)
        {
            var magnetLayers = dataCarrier.RetrieveLayers<MagnetLayer>();
            foreach (MagnetLayer magnetLayer in magnetLayers)
            {
                if (magnetLayer.LayerAction == LayerAction.WriteExisting)
                {
                    var theMagneticTrack = new Co460MagneticTrack();
                    theMagneticTrack.BitDensity = (byte)magnetLayer.BitDensity;
                    // The coding type is mapped through GetCo460RecordingType. The bit density and
                    // track number are cast to byte, keeping only their low eight bits.
                    theMagneticTrack.RecordingType = GetCo460RecordingType(magnetLayer.CodingType);
                    theMagneticTrack.TrackNumber = (byte)magnetLayer.TrackNumber;
                    theMagneticTrack.TrackData = new byte[0];
                    _theDevice.SetMagneticData(theMagneticTrack);
                }
            }
            foreach (MagnetLayer magnetLayer in magnetLayers)
            {
                if (magnetLayer.LayerAction == LayerAction.WriteNew || magnetLayer.LayerAction == LayerAction.Rewrite)
                {
                    var theMagneticTrack = new Co460MagneticTrack();
                    theMagneticTrack.BitDensity = (byte)magnetLayer.BitDensity;
                    theMagneticTrack.RecordingType = GetCo460RecordingType(magnetLayer.CodingType);
                    theMagneticTrack.TrackNumber = (byte)magnetLayer.TrackNumber;
                    theMagneticTrack.TrackData = magnetLayer.GetData();
                    _theDevice.SetMagneticData(theMagneticTrack);
                }
            }
        }
        /// <summary>
        /// Only barcode layers retrieved with the WriteNew action are considered. Layers whose data
        /// is empty are skipped, so no block is built for them.
        /// </summary>
        private void SendBarcodeLayer(DataCarrier dataCarrier, bool dummy)
        {
            var barcodeLayers = dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.WriteNew);

            foreach (BarcodeLayer barcodeLayer in barcodeLayers)
            {
                if (barcodeLayer.GetData().Length > 0)
                {
                    SendBarcodeLayer(barcodeLayer, dummy);
                }
            }
        }
        /// <summary>
        /// Maps the layer's symbology to a recording type and builds a device block from the data,
        /// the write position and the printing capabilities. When GetCo460BarcodeBlock1 returns
        /// null, nothing is queued and no error is raised.
        /// </summary>
        private void SendBarcodeLayer(BarcodeLayer barcodeLayer, bool dummy)
        {
            var tpc = this.Capabilities.PrintingCaps;

            var recordingType = GetCo460RecordingType(barcodeLayer.BarcodeSymbology);

            Co460BarcodeBlock co460BarcodeBlock = null;

            co460BarcodeBlock = GetCo460BarcodeBlock1(recordingType, barcodeLayer.GetData(),
                barcodeLayer.WritePosition, tpc);

            if (co460BarcodeBlock != null)
            {
                _theDevice.SetBarcodeData(co460BarcodeBlock);
            }
        }
        #endregion

        #region ITicketEraser Members
        /// <summary>
        /// Erases the given ticket.
        /// </summary>
        /// <param name="eraseParams">Contains erase parameters.
        /// Note that not all Co460 models are necessarily capable
        /// of specifying the whole set of parameters.</param>
        /// <returns>Return ejection flag.</returns>
        public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
        {
            if (eraseParams == null)
            {
                throw new ArgumentNullException("eraseParams");
            }
            // Erasing is refused only after the production context reports that its start command
            // was already sent. A production context without a sent start command is handled below
            // instead of being rejected.
            if (_productionContext != null && _productionContext.StartCommandDone)
            {
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
            }
            Co460.TransportPosition defaultTargetPosition = Co460.TransportPosition.SlotEject;
            // The SlotEject default is overwritten at once by the configured eject position,
            // mapped to a transport position.
            defaultTargetPosition = GetCo460TargetPosition(MyActiveConfig.EjectPosition);
            var eraseSourcePosition = Co460.TransportPosition.Internal;
            // Outside production, the ticket starts internal and either stays internal or goes to
            // the configured eject position, depending on eraseParams.Eject.
            var eraseTargetPosition = (eraseParams.Eject ? defaultTargetPosition : Co460.TransportPosition.Internal);
            // In production mode, the ticket moves from the position recorded in the production
            // context and always ends internal, whatever eraseParams.Eject says. The parameters
            // are stored on the context in every erase mode.
            if (this.InProductionMode())
            {
                eraseSourcePosition = _productionContext.CurrentPosition;

                eraseTargetPosition = Co460.TransportPosition.Internal;

                this._productionContext.EraseParams = eraseParams;

                TicketEraseMode eraseMode = MyActiveConfig.EraseMode;
                // A per-call EraseMode overrides the configured one.
                if (eraseParams.EraseMode != null) eraseMode = ((TicketEraseMode)eraseParams.EraseMode);
                // Fast mode performs no erase here and leaves CurrentPosition and StartCommandDone
                // unchanged, so only the stored parameters record the request. Any other mode
                // erases now, records the ticket as internal, and clears StartCommandDone so that
                // the context no longer reports a sent start command.
                if (eraseMode != TicketEraseMode.Fast)
                {
                    this.EraseTicketImpl(eraseParams, eraseSourcePosition, eraseTargetPosition);
                    _productionContext.CurrentPosition = eraseTargetPosition;
                    _productionContext.StartCommandDone = false;
                }
            }
            else
            {
                EraseTicketImpl(eraseParams, eraseSourcePosition, eraseTargetPosition);
            }
            // Ejected is true only for the Slot, SlotEject and Retract targets. In production mode
            // the target is always internal, so the result there is always false. If the
            // configured eject position maps to some other position, the result is false even when
            // Eject was requested.
            var eraseResult = new TicketEraseResult()
            {
                Ejected = ((eraseTargetPosition == Co460.TransportPosition.Slot) ||
                            (eraseTargetPosition == Co460.TransportPosition.SlotEject) ||
                            (eraseTargetPosition == Co460.TransportPosition.Retract))
            };
            return eraseResult;
        }
        /// <summary>
        /// Erases the given ticket.
        /// </summary>
        /// <param name="eraseParams">Contains erase parameters.
        /// Note that not all Co460 models are necessarily capable
        /// of specifying the whole set of parameters.</param>
        private void EraseTicketImpl(TicketEraseParams eraseParams,
            Co460.TransportPosition sourcePos, Co460.TransportPosition targetPos)
        {

            if (eraseParams == null)
            {
                throw new ArgumentNullException("eraseParams");
            }

            Co460Config config = MyActiveConfig;

            // Without an erase range, the clear band spans the full 0 to 1023 area.
            int clearAreaTop = 0;
            int clearAreaBottom = 1023;
            if (eraseParams.EraseRange != null)
            {
                var tl = eraseParams.EraseRange.LowerBound;
                var tu = eraseParams.EraseRange.UpperBound;
                // Each bound is mirrored against 86, so the upper bound becomes the top edge. It
                // is then scaled by resolution / 25.4, which converts millimetres to dots. For
                // example, range 10 to 20 at a vertical resolution of 200 gives 66 and 76, so top
                // = (int)519.68 = 519 and bottom = (int)598.42 = 598.
                var flipTl = 86f - tu;
                var flipTu = 86f - tl;
                clearAreaTop = (int)(flipTl * this.Capabilities.PrintingCaps.VerticalResolution / 25.4f);
                clearAreaBottom = (int)(flipTu * this.Capabilities.PrintingCaps.VerticalResolution / 25.4f);
                // Both edges are clamped into 0 to 1023. For example, range 90 to 100 mirrors to
                // -14 and -4, and both edges clamp to 0.
                clearAreaTop = Math.Max(0, clearAreaTop);
                clearAreaTop = Math.Min(1023, clearAreaTop);
                clearAreaBottom = Math.Max(0, clearAreaBottom);
                clearAreaBottom = Math.Min(1023, clearAreaBottom);
            }

            // Print intensity comes from configuration only. Erase intensity and pressure can be
            // overridden per call. The byte casts wrap values above 255; for example, 300 becomes
            // 44.
            byte intensity = (byte)config.PrintIntensityPercent;
            byte eraseIntensity = (byte)(config.EraseIntensityPercent);
            if (eraseParams.EraseIntensity != null)
            {
                eraseIntensity = (byte)((int)(eraseParams.EraseIntensity));
            }
            byte pressure = (byte)config.PrintAndErasePressure;
            if (eraseParams.PrintHeadPressure != null)
            {
                pressure = (byte)((int)(eraseParams.PrintHeadPressure));
            }
            // A band of nonzero height is cleared with TrwClear after RestrictGraphicsArea limits
            // the device to it. When both edges are equal, such as the 0 and 0 from the example
            // above, the card is still transported from source to target, but WriteCard runs
            // without TrwClear.
            if (clearAreaTop != clearAreaBottom)
            {
                // The download is opened first, so that the area restriction and the write command
                // below apply to this ticket. KeepBuffer is passed both here and to WriteCard.
                _theDevice.StartTicketDataDownload(
                    sourcePos,
                    targetPos,
                    Co460.SensorFlags.None,
                    Co460.PrintOptions.KeepBuffer);

                // Say device to erase given area.
                _theDevice.RestrictGraphicsArea(clearAreaTop, clearAreaBottom);

                _theDevice.WriteCard(
                    Co460.SensorFlags.None,
                    Co460.CodingOptions.TrwClear | Co460.CodingOptions.KeepBuffer,
                    Co460.CodingErrorOption.NoCheck,
                    intensity, pressure, eraseIntensity);
            }
            else
            {
                _theDevice.StartTicketDataDownload(
                    sourcePos,
                    targetPos,
                    Co460.SensorFlags.None,
                    Co460.PrintOptions.KeepBuffer);

                _theDevice.WriteCard(
                    Co460.SensorFlags.None,
                    Co460.CodingOptions.KeepBuffer,
                    Co460.CodingErrorOption.NoCheck,
                    intensity, pressure, eraseIntensity);
            }
        }
        #endregion

        #region IDrawer Members
        public void OpenDrawer()
        {
            // Drives Output1 in Closed mode with the arguments 1 and false. The method does not
            // wait for the drawer or check its state afterwards.
            _theDevice.SetOutput(
                Co460.OutputPort.Output1,
                Co460.OutputMode.Closed,
                1,
                false);
        }
        public DrawerState DrawerState
        {
            get
            {
                // The device input status is queried on every read of the property. If the Input1
                // bit is set, the drawer is reported Open; otherwise it is reported Closed.
                Co460.InputStatus inputStatus = _theDevice.GetInputStatus();
                if ((inputStatus & Co460.InputStatus.Input1) != 0)
                {
                    return DrawerState.Open;
                }
                else
                {
                    return DrawerState.Closed;
                }
            }
        }
        #endregion
        #region ICleanable Members
        public void StartCleaningCycle()
        {
            // The call blocks for up to ManualFeedTimeout waiting for a manually inserted ticket.
            // The cleaning cycle starts only if one arrives; otherwise NoTicket is thrown and the
            // device is not told to clean.
            int timeoutMilliSecs = MyActiveConfig.ManualFeedTimeout;
            // Wait for ticket to be inserted
            TicketPosition feedPosition = TicketPosition.Manual;
            bool ret = WaitForTicketInserted(feedPosition, timeoutMilliSecs);
            if (!ret)
            {
                throw new DeviceException(DeviceErrorCode.NoTicket);
            }
            _theDevice.StartCleaningCycle();
        }
        #endregion

        #region ITicketRemovedEventConsumer Members
        /// <summary>
        /// Occurs when a ticket was removed.
        /// </summary>
        public event EventHandler<TicketRemovedEventArgs> TicketRemoved
        {
            add
            {
                // The stored delegate is read, combined with the new handler, and written back by
                // CompareExchange only if the field still holds the value that was read. If
                // another thread changed it in between, the loop retries with the newer value, so
                // concurrent subscriptions are not lost.
                EventHandler<TicketRemovedEventArgs> seen = ap;
                EventHandler<TicketRemovedEventArgs> expected;
                do
                {
                    expected = seen;
                    var combined = (EventHandler<TicketRemovedEventArgs>)Delegate.Combine(expected, value);
                    seen = Interlocked.CompareExchange(ref ap, combined, expected);
                } while (seen != expected);
            }
            remove
            {
                // Removal uses the same compare-and-swap retry as add. Removing a handler that was
                // never added leaves the list unchanged.
                EventHandler<TicketRemovedEventArgs> seen = ap;
                EventHandler<TicketRemovedEventArgs> expected;
                do
                {
                    expected = seen;
                    var reduced = (EventHandler<TicketRemovedEventArgs>)Delegate.Remove(expected, value);
                    seen = Interlocked.CompareExchange(ref ap, reduced, expected);
                } while (seen != expected);
            }
        }
        protected virtual void OnTicketRemoved(TicketRemovedEventArgs args)
        {
            // The current delegate list is handed to EventsHelper.FireAsync instead of being
            // invoked directly. Derived classes can override this method to intercept the event.
            EventsHelper.FireAsync(ap, this, args);
        }
        #endregion
        #region ITicketInsertedEventConsumer Members
        /// <summary>
        /// Occurs when a ticket was inserted.
        /// </summary>
        public event EventHandler<TicketInsertedEventArgs> TicketInserted
        {
            add
            {
                // This is the same lock-free combine and retry as TicketRemoved, applied to the
                // inserted-handler list.
                EventHandler<TicketInsertedEventArgs> seen = aq;
                EventHandler<TicketInsertedEventArgs> expected;
                do
                {
                    expected = seen;
                    var combined = (EventHandler<TicketInsertedEventArgs>)Delegate.Combine(expected, value);
                    seen = Interlocked.CompareExchange(ref aq, combined, expected);
                } while (seen != expected);
            }
            remove
            {
                // Removal retries on contention, exactly like the add accessor above.
                EventHandler<TicketInsertedEventArgs> seen = aq;
                EventHandler<TicketInsertedEventArgs> expected;
                do
                {
                    expected = seen;
                    var reduced = (EventHandler<TicketInsertedEventArgs>)Delegate.Remove(expected, value);
                    seen = Interlocked.CompareExchange(ref aq, reduced, expected);
                } while (seen != expected);
            }
        }
        protected virtual void OnTicketInserted(TicketInsertedEventArgs args)
        {
            // TicketInserted handlers are raised through EventsHelper.FireAsync, like
            // TicketRemoved.
            EventsHelper.FireAsync(aq, this, args);
        }
        #endregion
        #region IUpdatable Members
        public void Reconfigure()
        {
            // Holding the device's Synchronizer keeps any other code that locks it from running
            // between the cache clears and the rescans. The steps run in order: the capability
            // cache is cleared, the utilisation cache is cleared and rescanned, and then the
            // version information is refreshed.
            lock (_theDevice.Synchronizer)
            {
                // re-query affected session data
                this.ClearCapabilitiesCache();
                _theDevice.ClearUtilizationCache();
                _theDevice.RescanUtilisation();
                _theDevice.RefreshVersionInformation();
            }
        }
        #endregion

        #region ICo460Extension Members

        public void OpenShutter()
        {
            _theDevice.OpenShutter();
        }

        public void CloseShutter()
        {
            _theDevice.CloseShutter();
        }

        public void EraseMagneticTicket(bool eject)
        {
            // This erase refuses any production mode, unlike EraseTicket, which refuses only after
            // the production start command.
            if (this.InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
            }

            TicketPosition target = TicketPosition.Internal;
            if (eject)
            {
                target = MyActiveConfig.EjectPosition;
            }

            // The order is required: first the start command at the magnetic position, then the
            // command to erase all tracks, then the write command that carries out the transport.
            this.SendStartCommand(target, DataCarrierReadWritePosition.Magnetic);

            _theDevice.EraseAllMagnetTracks();

            this.SendWriteCard(DataCarrierReadWritePosition.Magnetic);
        }

        public bool IsEquippedWith(Co460.UtilisationBits hardware)
        {
            bool ret = false;
            Co460.Utilisation utilization = _theDevice.Utilization;
            // The check matches any bit. For example, asking about two units when the device has
            // only one returns true. Passing no bits always returns false.
            ret = ((utilization.Bits & hardware) != 0);
            return ret;
        }

        public Co460.Utilisation RetrieveDeviceEquipment()
        {
            // Unlike IsEquippedWith, this method and GetDeviceEquipment query GetUtilisation on
            // every call.
            return _theDevice.GetUtilisation();
        }

        public Co460.Utilisation GetDeviceEquipment()
        {
            return _theDevice.GetUtilisation();
        }

        public Co460.CardPositions RetrieveCardPositions()
        {
            return _theDevice.GetCardPositions();
        }

        public void DiscardTicket()
        {
            // Retract is used when the capabilities list it as an eject position; otherwise the
            // ticket goes to FrontTray.
            TicketPosition dest = TicketPosition.FrontTray;
            if (Capabilities.TicketEjectPositions.Contains(TicketPosition.Retract))
            {
                dest = TicketPosition.Retract;
            }
            DiscardTicket(dest);
        }

        public void DiscardTicket(bool suppressExc)
        {
            // With suppressExc set, only DeviceException is swallowed. Any other exception type
            // still propagates.
            try
            {
                TicketPosition dest = TicketPosition.FrontTray;
                if (Capabilities.TicketEjectPositions.Contains(TicketPosition.Retract))
                {
                    dest = TicketPosition.Retract;
                }
                DiscardTicket(dest);
            }
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    throw;
                }
            }
        }

        public void DiscardTicket(TicketPosition destination)
        {
            try
            {
                Co460.TransportPosition target = GetCo460TargetPosition(destination);
                // Only the main ticket path is cleaned out. HandleTicketJamError(null) is reached
                // only when CleanOut succeeds.
                _theDevice.CleanOut(target, Co460.CleanOutOptions.MainTicketPathOnly);
                HandleTicketJamError(null);
            }
            catch (DeviceException ex)
            {
                // A failure is passed to HandleTicketJamError first. The bare throw then rethrows
                // the same exception with its original stack.
                this.HandleTicketJamError(ex);
                throw;
            }
        }

        public void DiscardTicket(TicketPosition destination, bool suppressExc)
        {
            try
            {
                // This wrapper adds optional suppression of DeviceException to the destination
                // overload.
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

        public void DiscardAllTickets()
        {
            // The destination rule is the same as in DiscardTicket: Retract if supported,
            // otherwise FrontTray.
            TicketPosition dest = TicketPosition.FrontTray;
            if (Capabilities.TicketEjectPositions.Contains(TicketPosition.Retract))
            {
                dest = TicketPosition.Retract;
            }
            DiscardAllTickets(dest);
        }

        public void DiscardAllTickets(bool suppressExc)
        {
            try
            {
                // The same destination rule applies, and with suppressExc set only DeviceException
                // is swallowed.
                TicketPosition dest = TicketPosition.FrontTray;
                if (Capabilities.TicketEjectPositions.Contains(TicketPosition.Retract))
                {
                    dest = TicketPosition.Retract;
                }
                DiscardAllTickets(dest);
            }
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    throw;
                }
            }
        }

        public void DiscardAllTickets(TicketPosition destination)
        {
            try
            {
                Co460.TransportPosition target = GetCo460TargetPosition(destination);
                // AllTickets replaces MainTicketPathOnly, so every ticket is cleaned out, not just
                // the one in the main path. The jam handling matches DiscardTicket.
                _theDevice.CleanOut(target, Co460.CleanOutOptions.AllTickets);
                this.HandleTicketJamError(null);
            }
            catch (DeviceException ex)
            {
                this.HandleTicketJamError(ex);
                throw;
            }
        }

        public void DiscardAllTickets(TicketPosition destination, bool suppressExc)
        {
            try
            {
                // This wrapper adds optional suppression of DeviceException to the destination
                // overload.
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

        public void MoveTicket(float velocity, float distance)
        {
            // The velocity and distance are passed through unchecked and unconverted.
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

        public MagneticTrackInfo RetrieveMagneticTrackInfo()
        {
            // The settings are copied field by field, and then the sample buffer is filled chunk
            // by chunk.
            MagneticTrackInfo info = new MagneticTrackInfo();
            Co460.MagneticDataSettings settings = _theDevice.GetMagneticDataSettings();
            info.SamplesSize = settings.Samples;
            info.TimeFilter = settings.TimeFilter;
            info.Noise = settings.Noise;
            info.SignalFilter = settings.SignalFilter;
            info.ADTrigger = settings.ADTrigger;
            info.Speed = settings.Speed;
            info.Acceleration = settings.Acceleration;
            info.Tracks = settings.Tracks;
            info.Track05 = settings.Track05;
            info.Track16 = settings.Track16;
            info.Track27 = settings.Track27;
            info.Track38 = settings.Track38;
            info.Track49 = settings.Track49;
            // The buffer is sized from the reported sample count. A negative count makes this
            // allocation throw OverflowException.
            info.SamplesArray = new byte[info.SamplesSize];
            {
                int chunkSize = 128;
                // The loop runs SamplesSize / 128 + 1 times. For 300 samples it requests (0,128),
                // (128,128) and (256,44). For exactly 256 samples, the third pass has size 0 and
                // is skipped. For 0 samples, the only pass is skipped and the array stays empty.
                for (int i = 0; i <= (info.SamplesSize / chunkSize); i++)
                {
                    int offset = i * chunkSize;
                    int size = chunkSize;
                    if ((info.SamplesSize - offset) < chunkSize)
                    {
                        size = info.SamplesSize - offset;
                    }
                    if (size > 0)
                    {
                        TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.RetrieveMagneticTrackInfoExt() - getting data chunk " +
                            (i + 1).ToString() + " / " + offset.ToString() + " / " + size.ToString(),
                            TraceLevel.Verbose, "Co460", "CDL");
                        Co460.MagneticDataSample sample = _theDevice.GetMagneticDataSample(offset, size);
                        // The copy expects each returned sample to hold at least size bytes; a
                        // shorter SampleBytes makes Array.Copy throw.
                        Array.Copy(sample.SampleBytes, 0, info.SamplesArray, offset, size);
                    }
                }
            }
            return info;
        }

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
            // Any production mode is refused, the same as in EraseMagneticTicket.
            if (this.InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
            }

            TicketPosition target = TicketPosition.Internal;
            if (writeParams.Eject)
            {
                target = MyActiveConfig.EjectPosition;
            }

            // A per-call Verify of true adds the Magnetic bit and false removes it; null keeps the
            // configured flags. Other verify bits are never touched.
            VerifyFlags verifyFlags = MyActiveConfig.Verify;
            if (writeParams.Verify != null)
            {
                if (writeParams.Verify.Value)
                {
                    verifyFlags = verifyFlags | VerifyFlags.Magnetic;
                }
                else
                {
                    verifyFlags = verifyFlags & (~VerifyFlags.Magnetic);
                }
            }

            // Starting with 10.2 this becomes a parameter and defaults to standard engine
            MagneticOption magneticWriteOption = MagneticOption.Standard;
            // A supplied option replaces the Standard default.
            if (writeParams.MagneticWriteOption != null)
            {
                magneticWriteOption = (MagneticOption)writeParams.MagneticWriteOption;
            }

            List<Co460MagneticTrack> co460MagneticTracks = new List<Co460MagneticTrack>();
            IList<MagnetLayer> magnetLayers = dataCarrier.RetrieveLayers<MagnetLayer>();
            // Only WriteNew and Rewrite layers become tracks; WriteExisting layers are ignored
            // here, unlike in SendMagneticLayer. The recording type is set to Unknown instead of
            // being mapped from the coding type.
            foreach (MagnetLayer ml in magnetLayers)
            {
                if (ml.LayerAction == LayerAction.WriteNew || ml.LayerAction == LayerAction.Rewrite)
                {
                    Co460MagneticTrack co460MagneticTrack = new Co460MagneticTrack();
                    co460MagneticTrack.TrackNumber = (byte)ml.TrackNumber;
                    co460MagneticTrack.TrackData = ml.GetData();
                    co460MagneticTrack.BitDensity = (byte)ml.BitDensity;
                    co460MagneticTrack.RecordingType = Co460.RecordingType.Unknown;
                    co460MagneticTracks.Add(co460MagneticTrack);
                }
            }
            // The same magnetic option is given to both the start command and the write command.
            // All tracks are queued in one call between them.
            SendStartCommand(target, DataCarrierReadWritePosition.Magnetic, magneticWriteOption);
            _theDevice.SetMagneticStripeData(co460MagneticTracks);
            SendWriteCard(DataCarrierReadWritePosition.Magnetic, verifyFlags, magneticWriteOption);
        }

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
            // Each limit is clamped into 0 to 255 before the byte is used. For example, -5 becomes
            // 0 and 300 becomes 255, not the wrapped 44.
            byte offVal = (byte)freshAirOffTemp;
            if (freshAirOffTemp < 0)
            {
                offVal = 0;
            }
            if (freshAirOffTemp > 0xFF)
            {
                offVal = 0xFF;
            }
            byte onVal = (byte)freshAirOnTemp;
            if (freshAirOnTemp < 0)
            {
                onVal = 0;
            }
            if (freshAirOnTemp > 0xFF)
            {
                onVal = 0xFF;
            }
            // After the limits are set, the manual fan switch is turned off before automatic fresh
            // air is turned on.
            _theDevice.SetFreshAirLevel(offVal, onVal);
            _theDevice.SwitchHeating(Co460.HeatingOption.FreshAirFan, false);
            _theDevice.SwitchHeating(Co460.HeatingOption.FreshAirAutomatic, true);
        }

        public void SetHeatingLevel(int heatingOnTemp, int heatingOffTemp)
        {
            // The parameter order here is on and then off, the reverse of SetFreshAirLevel. Each
            // value is clamped into 0 to 255 the same way.
            byte onVal = (byte)heatingOnTemp;
            if (heatingOnTemp < 0)
            {
                onVal = 0;
            }
            if (heatingOnTemp > 0xFF)
            {
                onVal = 0xFF;
            }
            byte offVal = (byte)heatingOffTemp;
            if (heatingOffTemp < 0)
            {
                offVal = 0;
            }
            if (heatingOffTemp > 0xFF)
            {
                offVal = 0xFF;
            }
            // After the limits are set, manual heating is switched off before automatic heating is
            // switched on.
            _theDevice.SetHeatingLevel(onVal, offVal);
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
        /// This works like RetrieveMagneticTrackInfo, but both the settings query and each 128-byte
        /// sample request use the Ext device commands.
        /// </summary>
        public MagneticTrackInfo RetrieveMagneticTrackInfoExt()
        {
            MagneticTrackInfo info = new MagneticTrackInfo();
            Co460.MagneticDataSettings settings = _theDevice.GetMagneticDataSettingsExt();
            info.SamplesSize = settings.Samples;
            info.TimeFilter = settings.TimeFilter;
            info.Noise = settings.Noise;
            info.SignalFilter = settings.SignalFilter;
            info.ADTrigger = settings.ADTrigger;
            info.Speed = settings.Speed;
            info.Acceleration = settings.Acceleration;
            info.Tracks = settings.Tracks;
            info.Track05 = settings.Track05;
            info.Track16 = settings.Track16;
            info.Track27 = settings.Track27;
            info.Track38 = settings.Track38;
            info.Track49 = settings.Track49;
            info.SamplesArray = new byte[info.SamplesSize];
            {
                int chunkSize = 128;
                for (int i = 0; i <= (info.SamplesSize / chunkSize); i++)
                {
                    int offset = i * chunkSize;
                    int size = chunkSize;
                    // The last chunk is trimmed to the remaining count. A chunk of size 0, which
                    // occurs when SamplesSize is a multiple of 128, is skipped.
                    if ((info.SamplesSize - offset) < chunkSize)
                    {
                        size = info.SamplesSize - offset;
                    }
                    if (size > 0)
                    {
                        TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.RetrieveMagneticTrackInfoExt() - getting data chunk " +
                            (i + 1).ToString() + " / " + offset.ToString() + " / " + size.ToString(),
                            TraceLevel.Verbose, "Co460", "CDL");
                        Co460.MagneticDataSample sample = _theDevice.GetMagneticDataSampleExt(offset, size);
                        Array.Copy(sample.SampleBytes, 0, info.SamplesArray, offset, size);
                    }
                }
            }
            return info;
        }

        #endregion

        #region IBll4Configurator Members
        /// <summary>
        /// Clears the client library's permission table.
        /// </summary>
        public void ClearPermissionTable()
        {
            _theDevice.Bll4Device.ClearPermissionTable();
        }
        /// <summary>
        /// Replaces the client library's permission table by the given one.
        /// </summary>
        /// <param name="table">Enumeration of <c>Bll4PermissionEntry</c>s to populate table with.</param>
        public void SetPermissionTable(Bll4PermissionTable table)
        {
            // The table is cleared first, so the given entries replace the old ones entirely.
            _theDevice.Bll4Device.ClearPermissionTable();
            _theDevice.Bll4Device.SetPermissionTable(table);
        }
        /// <summary>
        /// Merges the given permission entries into the client library's permission table.
        /// </summary>
        /// <param name="table">Enumeration of <c>Bll4PermissionEntry</c>s to merge into table.</param>
        public void ApplyPermissionTable(Bll4PermissionTable table)
        {
            // No clear is done, so the given entries go into whatever table already exists.
            _theDevice.Bll4Device.SetPermissionTable(table);
        }
        /// <summary>
        /// Clears the client library's chip id array.
        /// </summary>
        public void ClearChipIds()
        {
            _theDevice.Bll4Device.ClearChipIds();
        }
        /// <summary>
        /// Replaces the client library's chip id array by the given one.
        /// </summary>
        /// <param name="chipIds">Enumeration of chip ids to populate the chip id array with.</param>
        public void SetChipIds(params int[] chipIds)
        {
            // SetChipIds and ApplyChipIds both pass the ids straight to SpecifyChipIds.
            _theDevice.Bll4Device.SpecifyChipIds(chipIds);
        }
        /// <summary>
        /// Merges the given chip ids into the client library's chip id array.
        /// </summary>
        /// <param name="chipIds">Enumeration of chip ids to merge into the chip id array.</param>
        public void ApplyChipIds(params int[] chipIds)
        {
            _theDevice.Bll4Device.SpecifyChipIds(chipIds);
        }
        /// <summary>
        /// Retrieves the given process's configuration records.
        /// </summary>
        /// <returns>The configuration records as a list of <c>Bll4ConfigRecord</c>.</returns>
        public List<Bll4ConfigRecord> GetConfigRecords()
        {
            // A static helper reads the records from the device's BLL4 object.
            return Bll4.GetConfigRecordsFromBll4Device(_theDevice.Bll4Device);
        }
        /// <summary>
        /// Configures the chip's data reader.
        /// </summary>
        /// <param name="configRecords">The configuration records as a list of <c>Bll4ConfigRecord</c>.</param>
        public void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
        {
            // The records are written to the device's BLL4 object through the static helper.
            Bll4.SetConfigRecordsToBll4Device(_theDevice.Bll4Device, configRecords);
        }
        /// <summary>
        /// Clears the client library's config record array.
        /// </summary>
        public void ClearConfigRecords()
        {
            _theDevice.Bll4Device.ClearConfigRecords();
        }
        #endregion

		#region IRFIDReader Members

		/// <summary>
		/// Gets the serial number.
		/// </summary>
		/// <returns>The serial number as an <c>uint</c>.</returns>
		public uint GetId()
		{
			// Every IRFIDReader member forwards to the BLL4 data carrier access object without
			// adding checks of its own.
			return _bll4DataCarrierAccess.GetId();
		}

		/// <summary>
		/// Sends the ISO command. Intended for testing purposes only.
		/// </summary>
		/// <param name="isoCommand">The ISO command and its operands.</param>
		/// <returns>The result as a byte array</returns>
		public byte[] SendIsoCommand(byte[] isoCommand)
		{
			return _bll4DataCarrierAccess.SendIsoCommand(isoCommand);
		}

		/// <summary>
		/// Reads the transaction counter. Only valid for chips featuring one.
		/// </summary>
		/// <param name="antenna">The antenna to read on.</param>
		/// <returns>the transaction counter as a <c>Bll4.TransactionCounter</c>.</returns>
		public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
		{
			return _bll4DataCarrierAccess.ReadTransactionCounter(antenna);
		}

		/// <summary>
		/// Reads the online id.
		/// </summary>
		/// <param name="antenna">The antenna to read on.</param>
		/// <param name="options">The reading options.</param>
		/// <returns>The online id as a <c>Bll4.OnlineId</c>.</returns>
		public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
		{
			return _bll4DataCarrierAccess.ReadOnlineId(antenna, options);
		}

		/// <summary>
		/// Reads the card's data using default hardware serial number.
		/// </summary>
		/// <param name="antenna">The antenna to read on.</param>
		/// <param name="options">The reading options.</param>
        /// <returns>The recorded data as a <c>PhysicalCardDataCollection</c>.</returns>
        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options)
		{
			return _bll4DataCarrierAccess.ReadCardData(antenna, options);
		}

		/// <summary>
		/// Reads the card's data with no settings which may vary.
		/// </summary>
        /// <param name="cardDatas">Card data objects specifying card id and read unit the data ist to be read from.</param>
        /// <returns>The recorded data as a <c>PhysicalCardDataCollection</c>.</returns>
        public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
        {
            return _bll4DataCarrierAccess.ReadCardData(cardDatas);
        }

        /// <summary>
        /// Reads the free space directory.
        /// </summary>
        /// <param name="chipId">The chip identifier.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="readUnit">The read unit.</param>
        /// <returns>The free space directory as a <c>Bll4.FreeSpaceDirectory</c>.</returns>
        public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(uint chipId, ulong serialNumber, Bll4.ReadUnit readUnit)
		{
			return _bll4DataCarrierAccess.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
		}

        /// <summary>
        /// Reads the free space layer.
        /// </summary>
        /// <param name="directory">The free space directory.</param>
        /// <param name="directoryEntry">The directory entry to read from.</param>
        /// <returns>The free space layer as a <c>Bll4.FreeSpaceLayer</c>.</returns>
        public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry)
		{
			return _bll4DataCarrierAccess.ReadFreeSpaceLayer(directory, directoryEntry);
		}

        /// <summary>
        /// Writes a layer directly to card without using SolidManifest(TM).
        /// </summary>
        /// <param name="directory">The free space directory hinting to the target layer.</param>
        /// <param name="directoryFlags">The directory's new flags.</param>
        /// <param name="layerNumber">0x41-0x5A for SolidManifest(TM) own layers, general purpose 0x10-0x3F. For free space layers use Bll4.RfLayerNumberCounter.</param>
        /// <param name="expirationDate">The free space layer's expiration date if required.</param>
        /// <param name="layerData">The actual data to be placed on the layer.</param>
        public void WriteLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData)
        {
            // The free space directory, flags, layer number, optional expiration date and data are
            // passed unchanged to WriteFreeSpaceLayer.
            _bll4DataCarrierAccess.WriteFreeSpaceLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);
        }
        #endregion
    }
    #endregion
}
/// @}
