/*
 * Wraps a Co460 coding device as a service object, covering setup, connection, configuration,
 * teardown, printing and ticket production. The public constructor builds the device from a
 * communication and subscribes to its events, and Dispose detaches and disposes it again. The
 * connection hooks reset cached state, then prepare the hardware and can discard a leftover
 * ticket. ApplyConfig turns a Co460Config into the device's own configuration record. Print calls
 * clone, dither and optionally rotate a bitmap, then send only its non-blank line runs after a
 * start command. Production calls share a single production context, guarded by a lock, which the
 * Init methods set and the Finalize/End methods clear.
 */
#define CODE_ANALYSIS

using System;
using System.Linq;
using System.Threading;
using System.Drawing;

using TorvoZo.Oss.Products.Channels.MarkedTicketInterfaces;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.DataCarriers.Smartcard;
using TorvoZo.Oss.Common.Exceptions;
using TorvoZo.Common.Trace;


namespace TorvoZo.Oss.Devices {
    public partial class Co460DeviceSO : DeviceSO, ICo460Extension, IDataCarrierReaderAsync, ITicketPrinter, ITicketEraser, ITicketPositioner, ITicketProducer, ITicketPrinterDevice, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter2, ITicketProducer2, ITicketTransporter, ITicketDetector, ICleanable, IUpdatable, IDrawer, IRFIDReader, IBll4Configurator
    {
        #region [[ data items ]] ...

        /// <summary>
        /// Each synchronizer is a separate lock object created once per instance, so holding one
        /// never blocks code that waits on another.
        /// </summary>
        private Synchronizer _ticketDetectionActiveSynchronizer = new Synchronizer();

        private Synchronizer _availablePositionsCacheSynchronizer = new Synchronizer();

        /// <summary>
        /// Guards every read and write of _productionContext in this file, so that testing for an
        /// active production and assigning a new one happen as one step.
        /// </summary>
        private Synchronizer _productionContextSynchronizer = new Synchronizer();

        private Synchronizer _readResponseQueueSynchronizer = new Synchronizer();

        private Synchronizer _cardInsertedQueueSynchronizer = new Synchronizer();

        private Synchronizer _cardRemovedQueueSynchronizer = new Synchronizer();


        #endregion

        #region [[ constructors ]] ...

        /// <summary>
        /// Leaves _theDevice unset, so Dispose skips the device teardown and BaseDevice returns
        /// null for instances built this way.
        /// </summary>
        protected Co460DeviceSO() { }

        /// <summary>
        /// Creates a new independent instance of this <see cref="Co460DeviceSO"/>, but which uses the supplied connection to communicate with the underlying productive (non-SO) device class.
        /// </summary>
        /// <param name="comm">
        /// The communication to be used. This method throws an <see cref="ArgumentNullException" /> in case this argument
        /// is an uninitialized instance.
        /// </param>
        public Co460DeviceSO(Communications.Communication comm) {
            // Checked before the Co460 is built, so a null communication never produces a
            // half-initialised device.
            if (comm == null) {
                throw new ArgumentNullException("comm");
            }

            _theDevice = new Co460(comm);

            // Must follow the device creation above, because the BLL4 access is built on the
            // device's own Bll4Device.
            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(_theDevice.Bll4Device);

            // Dispose removes exactly these two handlers before it disposes the device.
            _theDevice.AsyncMessage += BaseDevice_AsyncMessage;
            _theDevice.FirmwareUpdateChanged += BaseDevice_FirmwareUpdateChanged;
        }

        /// <summary>
        /// Passes firmware download progress on unchanged as a Download notification, so listeners
        /// of this object see the device's percentage directly.
        /// </summary>
        private void BaseDevice_FirmwareUpdateChanged(object sender, FirmwareUpdateChangedEventArgs args) {
            double doneInPercent = args.PercentageDone;
            this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, doneInPercent));
        }

        #endregion

        #region [[ methods/properties ]] ...

        #region [[ BaseDevice.Dispose(bool) ]] ...

        /// <summary>
        /// Shutdown runs while the event handlers are still attached, so events raised during
        /// shutdown still reach this object. The Disposed check makes repeated calls skip the
        /// device teardown, and nulling _theDevice keeps the device from being disposed twice. The
        /// finally block ensures base.Dispose runs even if Shutdown or the device's Dispose throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (!this.Disposed) {
                    if (disposing) {
                        this.Shutdown();

                        if (_theDevice != null) {
                            _theDevice.AsyncMessage -= BaseDevice_AsyncMessage;
                            _theDevice.FirmwareUpdateChanged -= BaseDevice_FirmwareUpdateChanged;
                            _theDevice.Dispose();
                            _theDevice = null;
                        }
                    }
                }
            }
            finally {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region [[ BaseDevice ]] ...
        /// <summary>
        /// Returns an instance of BaseDevice descendant providing me with an interface to the underlying physical device.
        /// </summary>
        protected override TorvoZo.Oss.Devices.BaseDevice BaseDevice {
            // Returns null once Dispose has released the device.
            get { return _theDevice; }
        }

        /// <summary>
        /// SO level convenience property.
        /// </summary>
        private Co460Config MyActiveConfig {
            get {
                // The direct cast throws InvalidCastException if the active configuration is of
                // another type, and passes null through if no configuration is active.
                return (Co460Config)this.ActiveConfig;
            }
        }

        protected override void OnDeviceDisconnecting() {
            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.OnDeviceDisconnecting() entered", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");

            // Adds only entry and exit traces around the base behaviour.
            base.OnDeviceDisconnecting();

            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.OnDeviceDisconnecting() finished", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
        }

        protected override void OnDeviceConnected() {
            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.OnDeviceConnected() entered", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");

            base.OnDeviceConnected();

            // Cached positions and the detection flag are cleared first, so state from an earlier
            // connection is never reused on the new one.
            this.ClearAvailableTicketPositionsCache();

            this.ResetTicketDetectionActiveFlag();

            // In Download state the device runs its boot kernel, so every command below is skipped
            // and only the caches above are reset.
            if (_theDevice.DeviceState != TorvoZo.Oss.Devices.DeviceState.Download) {
                // set date and time ...
                _theDevice.SetDateTime(DateTime.Now);

                // set input modes for Stacker and RetractBin ...
                byte[] inpMode = new byte[4];
                // Four input-mode bytes sent in one call, meant for the two positions named in the
                // comment above, each with two entries; the values follow the trailing comments.
                inpMode[0] = 3; // TicketPosition.Internal
                inpMode[1] = 3; // TicketPosition.Internal
                inpMode[2] = 15; // TicketPosition.RetractBin
                inpMode[3] = 15; // TicketPosition.RetractBin
                _theDevice.SetInputMode(inpMode);

                // start up device ...
                _theDevice.OpenShutter();
                // The shutter, BLL4 and printer are initialised in this order, before any
                // clean-out, so the discard below runs on a started device.
                _theDevice.InitBll4();
                _theDevice.InitPrinter();

                // handle some config properties differently and not in the 'framework way' ...
                Co460Config myConfig = this.MyActiveConfig;
                // With CleanOutOnReconnect set, every reconnect discards whatever ticket is
                // present to the configured eject position, without first checking whether one is
                // there.
                if (myConfig.CleanOutOnReconnect) {
                    TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.OnDeviceConnected(): clean out ticket now", System.Diagnostics.TraceLevel.Info, "Co460", "CDL");
                    this.DiscardTicket(myConfig.EjectPosition, true); // done with optical ticket detection
                }
            }

            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.OnDeviceConnected() finished", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
        }

        protected override void OnDeviceInitialized() {
            base.OnDeviceInitialized();

            // Unlike the connect hook, this one first asks whether a ticket sits at the internal
            // position and discards it only in that case; nothing is done in Download state.
            if (_theDevice.DeviceState != TorvoZo.Oss.Devices.DeviceState.Download) {
                if (this.IsTicketInPosition(TicketPosition.Internal)) {
                    Co460Config myConfig = this.MyActiveConfig;

                    this.DiscardTicket(myConfig.EjectPosition, true); // done with optical ticket detection
                }
            }
        }

        protected override void OnDeviceConnectFinished() {
            base.OnDeviceConnectFinished();
        }

        protected override void OnDeviceDisconnectFinished() {
            base.OnDeviceDisconnectFinished();
        }

        #endregion

        #region [[ DeviceSO.IsValidDeviceComm() ]] ...
        public override bool IsValidDeviceComm(Communications.Communication comm) {
            // Only these two protocol types are accepted; any other communication, null included,
            // gives false because 'is' is false for null.
            return comm is Communications.TorvoZoUsbDeviceProtocol || comm is Communications.TorvoZoSecurityProtocol;
        }
        #endregion

        #region [[ BaseDeviceConnect ]] ...

        protected override void BaseDeviceConnect() {
            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.BaseDeviceConnect() entered", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");

            // The 'as' cast gives null for non-USB communications, which skips the serial-number
            // lookup and the trace below.
            Communications.UsbProperties usbProperties = _theDevice.InnermostCommunication.GetProperties() as Communications.UsbProperties;
            if (usbProperties != null) {
                // An empty serial number or the text "(auto)", in any letter case, means no
                // particular device was chosen, so the first connected Co460 found is used.
                if (String.IsNullOrEmpty(usbProperties.SerialNumber) || usbProperties.SerialNumber.Equals("(auto)", StringComparison.OrdinalIgnoreCase)) {
                    Communications.UsbDeviceInfo[] deviceIds = UsbDeviceEnumerator.FindAllConnectedCo460();
                    // If no Co460 is found the properties stay as they were, and Connect below
                    // still tries them.
                    if (deviceIds.Length > 0) {
                        // use first device in list
                        usbProperties.SerialNumber = deviceIds[0].SerialNumber;
                        usbProperties.DeviceSerialNumber = deviceIds[0].SerialNumber;
                        usbProperties.ProductId = deviceIds[0].ProductId;
                        usbProperties.VendorId = deviceIds[0].VendorId;

                        // Pushes the modified properties back to the innermost communication, so
                        // that Connect uses the discovered serial, product and vendor ids.
                        _theDevice.InnermostCommunication.ApplyProperties(usbProperties);
                    }
                }
            }

            if (usbProperties != null) {
                TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.BaseDeviceConnect() - connection params: " + usbProperties.ToString(), System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            }

            _theDevice.Connect();

            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.BaseDeviceConnect() finished", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
        }

        #endregion

        #region [[ ApplyConfig ]] ...

        #region [[ ApplyConfig(DeviceConfig) ]] ...

        /// <summary>
        /// Null or non-Co460Config arguments are rejected before anything is traced or changed. In
        /// Download state the method returns early without calling the base class, so no
        /// configuration reaches the device. Otherwise the base runs first, then the device record
        /// is read, edited and written back, so fields not set here keep their device values. Every
        /// exception is traced and rethrown, so the "finished" trace appears only on success.
        /// </summary>
        protected override void ApplyConfig(DeviceConfig config) {
            if (config == null) {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }

            Co460Config co460Config = config as Co460Config;

            if (co460Config == null) {
                throw new ArgumentException("Specified configuration must be of type Co460Config", "config");
            }

            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.ApplyConfig() entered", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");

            if (_theDevice.DeviceState == TorvoZo.Oss.Devices.DeviceState.Download) {
                TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.ApplyConfig() is in boot kernel mode!", System.Diagnostics.TraceLevel.Warning, "Co460", "CDL");
                return; // no device configuration if in boot kernel mode
            }

            try {
                // We call the inherited member here to do all the basic things ...
                base.ApplyConfig(config);

                Co460.Configuration devConfig = _theDevice.GetConfiguration();

                // Change config of the reader mechanics ...
                devConfig.Co460ConfigType /* 1 byte */ = Co460.Co460ConfigType.OEMCoder;
                // TransportOptions becomes 1 only for HighSpeedEject; the block below can override
                // it.
                devConfig.TransportOptions = (byte)0;
                if (co460Config.HighSpeedEject) {
                    devConfig.TransportOptions = (byte)1;
                }

                // [POET17215 2013/02/08] changes according to "Abstimmung mit OP" ...
                if (co460Config.AutoRotateBarcodeImprint) {
                    // AutoRotateBarcodeImprint wins over HighSpeedEject: with both set, the result
                    // is ParkCoder with TransportOptions 0.
                    devConfig.Co460ConfigType = Co460.Co460ConfigType.ParkCoder;
                    devConfig.TransportOptions = (byte)0;
                }

                // The filter is reset to IgnoreFixedBarcodeLength on every apply and UseInfrared
                // is ORed in only when configured, so an earlier infrared setting never persists.
                devConfig.BarcodeFilter = /* 1 byte */Co460.BarcodeFilter.IgnoreFixedBarcodeLength;
                if (co460Config.UseInfraredLed) {
                    devConfig.BarcodeFilter |= Co460.BarcodeFilter.UseInfrared;
                }

                // BEGIN Apply some settings ...
                devConfig.EjectionDirection = (byte)0;
                // EjectionDirection is 1 only for a Retract eject position; every other position
                // gives 0.
                if (co460Config.EjectPosition == TicketPosition.Retract) {
                    devConfig.EjectionDirection = (byte)1;
                }
                devConfig.BlockingFlags = (byte)0;
                // The interval is narrowed to a single byte, the width of this field in the device
                // record.
                devConfig.StackerCleanInterval = (byte)co460Config.StackerCleaningInterval;
                // END Apply some settings ...

                _theDevice.SetConfiguration(devConfig);

                TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.ApplyConfig() - new configuration applied: " + devConfig.ToString(), System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");

                DeviceCapabilities devCaps = this.Capabilities;

                // BLL4 tables are synchronised only when the capabilities list a swatch or keycard
                // reader; other devices skip the whole block.
                if ((devCaps.Equipment & DeviceEquipment.SwatchReader) != 0 || (devCaps.Equipment & DeviceEquipment.KeycardReader) != 0) {

                    // Quick check for existence of a BLL4 module ...
                    try {
                        // The returned string is discarded; the call only serves to throw a
                        // mechanic exception when the BLL4 module cannot be reached.
                        _theDevice.GetSubDeviceVersionString(11);

                        // Permission table, chip ids and config records are updated in this order;
                        // an error in one skips the ones after it.
                        DeviceHelper.CheckAndUpdatePermissionTable(co460Config, this._theDevice.Bll4Device, this._theDevice.SerialNumber, "Co460");
                        DeviceHelper.CheckAndUpdateChipIdCollection(co460Config, this._theDevice.Bll4Device, "Co460");
                        DeviceHelper.CheckAndUpdateConfigRecordCollection(co460Config, this._theDevice.Bll4Device, "Co460");
                    }
                    catch (Co460MechanicException mex) {
                        // Only the two key errors are downgraded to a warning, leaving the
                        // configuration applied without BLL4 updates; any other mechanic error is
                        // rethrown to the outer handler.
                        if (mex.MechanicErrorCode == Co460.Error.KEY_INTERNAL_ERROR || mex.MechanicErrorCode == Co460.Error.KEY_EXTERNAL_ERROR) {
                            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.ApplyConfig() - Warning: There is a BLL4 module configured but it is not reachable. Consider a reconfiguration of the coding device!", System.Diagnostics.TraceLevel.Warning, "Co460", "CDL");
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex) {
                TorvoZo.Common.Trace.Trace.WriteException("Co460DeviceSO.ApplyConfig()", ex, "Co460", "CDL");
                throw;
            }

            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.ApplyConfig() finished", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
        }
        #endregion

        #endregion

        #region [[ Thread handling ]] ...

        protected override void EndAllRunningAsyncOperations() {
            base.EndAllRunningAsyncOperations();

            // Clears the ticket detection flag after the base has ended the async operations, so
            // no detection is reported as still active.
            this.ResetTicketDetectionActiveFlag();
        }

        #endregion

        #region [[ ChannelPrinter2 Members ]] ...

        public void ClearPrintBuffer() {
            // Inside a production this returns the shared context; otherwise it builds a temporary
            // one that is not stored.
            Co460ProductionContext prodContext = this.CreatePrintContext(null);
            if (prodContext.CoveredProduction) {
                // Before the start command has been sent, ClearPrintBuffer is only ORed into the
                // print action and nothing is sent to the device.
                if (!prodContext.StartCommandDone) {
                    prodContext.PrintParams.PrintAction |= TicketPrintAction.ClearPrintBuffer;
                    return;
                }

                // Actual production
                _theDevice.StartTicketDataDownload(prodContext.CurrentPosition, prodContext.Destination, prodContext.Sensorflags, Co460.PrintOptions.ClearBuffer);
            }
            else {
                // Test
                _theDevice.StartTicketDataDownload(Co460.TransportPosition.Internal, Co460.TransportPosition.Internal, Co460.SensorFlags.None, Co460.PrintOptions.ClearBuffer);
            }
        }

        /// <summary>
        /// Rejects a null bitmap, or one wider or taller than PrintingCaps. For example, a
        /// 700-pixel-wide image with a 640-pixel print width throws ArgumentException. The image is
        /// cloned so that dithering and rotation never change the caller's bitmap, and the clone is
        /// disposed in the finally block even if sending fails.
        /// </summary>
        public void UpdatePrintBuffer(Bitmap imprint) {
            if (imprint == null) {
                throw new ArgumentNullException("imprint");
            }

            if (imprint.Size.Width > this.Capabilities.PrintingCaps.Width || imprint.Size.Height > this.Capabilities.PrintingCaps.Height) {
                throw new ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "invalid bitmap height and/or width: received [{0}, {1}], expected max: [{2}, {3}]",
                    imprint.Size.Width, imprint.Size.Height, this.Capabilities.PrintingCaps.Width, this.Capabilities.PrintingCaps.Height));
            }

            Co460ProductionContext prodContext = this.CreatePrintContext(null);

            // Can not be optimized here because certain calls re the pos may be done in between ...
            if (!prodContext.CoveredProduction)
                prodContext.PrintParams.PrintAction &= (TicketPrintAction.UpdatePrintBuffer | TicketPrintAction.PrintTicket);

            Bitmap bitmap = (Bitmap)imprint.Clone();
            try {
                DeviceHelper.DitherBitmap(bitmap, "Co460");

                if (MyActiveConfig.ImprintDirection == Co460Config.ImprintOrientation.Reversed) {
                    DeviceHelper.RotateImage(bitmap);
                }

                this.UpdatePrintBufferImpl(bitmap, prodContext);
            }
            finally {
                if (bitmap != null) {
                    bitmap.Dispose();
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Int32.ToString")]
        private void UpdatePrintBufferImpl(Bitmap imprint, Co460ProductionContext prodContext) {
            if (imprint == null) {
                throw new ArgumentNullException("imprint");
            }

            if (prodContext == null) {
                throw new ArgumentNullException("myContext");
            }

            StopClockTrace.Begin("Co460DeviceSO.UpdatePrintBufferImpl()", "Co460", "CDL");

            int bytesPerLine;
            byte[] bitmap = Co460.GetLayoutBits(imprint, out bytesPerLine);

            SendStartCommand(prodContext);

            int sliceStartLine = 0;
            int sliceHeight = 0;
            int endPosition = 0;
            do {
                byte[] bmSlice = this.GetBitmapSlice(bitmap, endPosition, bytesPerLine, imprint.Size.Height, out sliceStartLine, out sliceHeight);

                if (sliceHeight > 0) {
                    _theDevice.SetBitmapData(0, sliceStartLine, imprint.Size.Width, sliceHeight, 0, Co460.BitmapAttributes.None, bmSlice);
                }

                endPosition = sliceStartLine + sliceHeight;
            } while (endPosition < imprint.Size.Height && sliceHeight > 0);

            StopClockTrace.End("Co460DeviceSO.UpdatePrintBufferImpl()", "Co460", "CDL");
        }

        /// <summary>
        /// Chooses between slicing by changed lines and slicing by blank lines, according to
        /// differentialUpdate.
        /// </summary>
        private byte[] GetBitmapSlice(byte[] bitmap, int line, int bytesPerLine, int bitmapHight, bool differentialUpdate, int[] lineDiff, out int indexY, out int height) {
            if (differentialUpdate) {
                return this.GetBitmapSliceForDifferences(bitmap, line, bytesPerLine, bitmapHight, lineDiff, out indexY, out height);
            }

            return this.GetBitmapSlice(bitmap, line, bytesPerLine, bitmapHight, out indexY, out height);
        }

        private byte[] GetBitmapSlice(byte[] bitmap, int line, int bytesPerLine, int bitmapHight, out int indexY, out int height) {
            int numEmptyLines = 0;
            int lastDataLine = -1;
            int j = line;

            indexY = line;
            while (j < bitmapHight && numEmptyLines < 5) {
                int index = j * bytesPerLine;
                bool emptyLine = true;

                for (int i = 0; i < bytesPerLine; i++) {
                    if (bitmap[index + i] != 255) {
                        emptyLine = false;
                    }
                }

                if (emptyLine) {
                    if (lastDataLine >= 0) {
                        ++numEmptyLines;
                    }
                    else {
                        ++indexY;
                    }
                }
                else {
                    lastDataLine = j;
                }

                ++j;
            }

            if (lastDataLine >= 0) {
                height = lastDataLine - indexY + 1;
            }
            else {
                height = 0;
            }

            // Copies height × bytesPerLine bytes from the start of indexY, so the slice holds
            // whole lines only.
            byte[] bitmaps = new byte[height * bytesPerLine];
            Array.Copy(bitmap, indexY * bytesPerLine, bitmaps, 0, height * bytesPerLine);

            return bitmaps;
        }

        private byte[] GetBitmapSliceForDifferences(byte[] bitmap, int line, int bytesPerLine, int bitmapHeight, int[] lineDiff, out int indexY, out int height) {
            int lastDiffLine = -1;
            int j = line;
            bool endReached = false;

            indexY = line;
            while (j < bitmapHeight && !endReached) {
                if (lineDiff[j] != 0) {
                    if (lastDiffLine < 0) {
                        indexY = j;
                    }
                    lastDiffLine = j;
                }
                else if (lastDiffLine >= 0) {
                    endReached = true;
                }

                ++j;
            }   // while (j < bitmapHight && !endReached)...

            if (lastDiffLine >= 0) {
                height = lastDiffLine - indexY + 1;
            }
            else {
                height = 0;
            }

            byte[] bitmaps = new byte[height * bytesPerLine];
            Array.Copy(bitmap, indexY * bytesPerLine, bitmaps, 0, height * bytesPerLine);

            return bitmaps;
        }

        /// <summary>
        /// Outside a covered production the print action is replaced by PrintTicket alone, then the
        /// start command and the write-card command are both sent. Ejected is true when the
        /// destination is not Internal. Inside a production only the start command goes out and
        /// Ejected stays false, because ProduceNow or Produce sends the write-card step later.
        /// </summary>
        public TicketPrintResult PrintTicket(TicketPrintParams printParams) {
            TicketPrintResult myResult = new TicketPrintResult();
            myResult.Ejected = false;

            Co460ProductionContext prodContext = this.CreatePrintContext(printParams);
            // Can not be optimized here because certain calls re the pos may be done in between ...
            if (!prodContext.CoveredProduction)
                prodContext.PrintParams.PrintAction = TicketPrintAction.PrintTicket;

            SendStartCommand(prodContext);
            // note: print flags already defined in production context

            if (!prodContext.CoveredProduction) {
                SendWriteCard(prodContext);
                myResult.Ejected = (prodContext.Destination != Co460.TransportPosition.Internal);
            }

            return myResult;
        }

        [Obsolete("remove this function!!!")]
        private Co460ProductionContext CreatePrintContext(TicketPrintParams printParams) {
            Co460ProductionContext prodContext;

            if (_productionContext != null) {
                prodContext = _productionContext;
                // Update TicketPrintParams after invalidating ticket to use 'TicketPrintAction.UpdatePrintBuffer' only ...
                // Actually nobody provides us with updated params but some code fetches the 'PrintParams' property from us, i.e.
                // it relies on the fact that this printParams are updated here ...
                if (printParams != null)
                    prodContext.PrintParams = printParams;

            }
            else {
                TicketFeedParams feedParams = new TicketFeedParams();
                DataCarrierWriteParams writeParams = new DataCarrierWriteParams() { Eject = false, Verify = false };
                TicketPrintParams printParams2 = printParams != null ? printParams : new TicketPrintParams() { Eject = false };
                prodContext = new Co460ProductionContext(false, null, null, printParams2);
                prodContext.CurrentPosition = Co460.TransportPosition.Internal;
                prodContext.Destination = Co460.TransportPosition.Internal;

                if (printParams2.Eject) {
                    prodContext.Destination = GetCo460TargetPosition(this.MyActiveConfig.EjectPosition);
                }
            }

            return prodContext;
        }

        #endregion

        #region ticket production via new interface ...

        /// <summary>
        /// Check and assignment happen under one lock, so of two concurrent starts only one
        /// succeeds and the other gets TicketProductionInterference. Setting CoveredProduction
        /// marks the context as a real production, which the print methods treat differently from a
        /// temporary one.
        /// </summary>
        private void AssignNewProductionContext(Co460ProductionContext productionContext) {
            if (productionContext == null) {
                throw new ArgumentNullException("productionContext");
            }

            lock (_productionContextSynchronizer) {
                if (_productionContext != null) {
                    throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
                }

                _productionContext = productionContext;
                _productionContext.CoveredProduction = true;
            }
        }

        private void ClearProductionContext() {
            // Clearing when no production is active does no harm, and nothing is sent to the
            // device.
            lock (_productionContextSynchronizer) {
                _productionContext = null;
            }
        }

        private bool InProductionMode() {
            lock (_productionContextSynchronizer) {
                return _productionContext != null;
            }
        }

        /// <summary>
        /// The lock covers only reading the reference; callers then use the context object outside
        /// the lock.
        /// </summary>
        private Co460ProductionContext ProductionContext {
            get {
                lock (_productionContextSynchronizer) {
                    return _productionContext;
                }
            }
        }

        /// <summary>
        /// Stores a new production context built from the parameter list. The early
        /// InProductionMode check fails fast, and AssignNewProductionContext checks again under the
        /// lock in case another thread started a production in between. Parameters are sorted by
        /// runtime type: a later one of the same type replaces an earlier one, and null entries or
        /// unknown types are skipped. Print parameters default to a fresh instance, while the
        /// others stay null when absent.
        /// </summary>
        public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList) {
            if (prodParamsList == null) {
                throw new ArgumentNullException("prodParamsList");
            }

            // "... the client can't open another production while the device is still in ticket production mode ..."
            if (InProductionMode())
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);

            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.InitializeTicketProduction()", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");


            ProductionParams productionParams = null;
            TicketFeedParams feedParams = null;
            DataCarrierWriteParams writeParams = null;
            TicketPrintParams printParams = new TicketPrintParams();    // default
            TicketEraseParams eraseParams = null;

            for (int i = 0; i < prodParamsList.Length; i++) {
                if (prodParamsList[i] is ProductionParams) {
                    productionParams = (ProductionParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketFeedParams) {
                    feedParams = (TicketFeedParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is DataCarrierWriteParams) {
                    writeParams = (DataCarrierWriteParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketPrintParams) {
                    printParams = (TicketPrintParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketEraseParams) {
                    eraseParams = (TicketEraseParams)prodParamsList[i];
                }
            }

            Co460ProductionContext prodContext = new Co460ProductionContext(this.MyActiveConfig, productionParams, feedParams, writeParams, printParams, eraseParams);
            if (productionParams != null) {
                if (productionParams.TicketStripe != null) {
                    // The stripe is cloned so that changes the caller makes after initialisation
                    // do not reach the running production.
                    prodContext.TicketStripe = (TicketStripe)productionParams.TicketStripe.Clone();
                }
            }

            this.AssignNewProductionContext(prodContext);
        }

        /// <summary>
        /// On success the jam handler gets null. On a DeviceException it gets the exception, which
        /// is then rethrown to the caller. Any other exception type bypasses the jam handler.
        /// </summary>
        public void ProduceNow() {
            try {
                this.ProduceNowImpl();

                // Ticket drive should be ready. The host should not assume the ticket drive is operational!!!
                this.HandleTicketJamError(null);
            }
            catch (DeviceException dex) {
                // Assuming potential ticket jam error ...
                // Ticket drive should be ready. The host should not assume the ticket drive is operational!!!
                this.HandleTicketJamError(dex);
                throw;
            }
        }

        /// <summary>
        /// Needs an initialised production, otherwise it throws DeviceException. A ticket at the
        /// External position ends the call without any device command. Otherwise the write-card
        /// step runs only when the print action includes PrintTicket. In that case the start
        /// command is sent first, unless it was already sent.
        /// </summary>
        private void ProduceNowImpl() {
            Co460ProductionContext prodContext = this.ProductionContext;
            if (prodContext == null) {
                throw new DeviceException(DeviceErrorCode.DeviceError, "method 'Co460Device.InitProduction()' not called!");
            }

            if (prodContext.CurrentPosition == Co460.TransportPosition.External)
                return;

            if (prodContext.PrintParams != null) {
                if ((prodContext.PrintParams.PrintAction & TicketPrintAction.PrintTicket) != 0) {
                    if (!prodContext.StartCommandDone)
                        SendStartCommand(prodContext);

                    SendWriteCard(prodContext);
                }
            }

        }

        public void FinalizeTicketProduction() {
            // Only drops the shared context; no device command is sent.
            this.ClearProductionContext();
        }

        #endregion

        #region production via old interface ...
        /// <summary>
        /// Same steps as InitializeTicketProduction, and it uses the same shared context, so only
        /// one production can be open across both interfaces.
        /// </summary>
        public void InitProduction(params ProductionParamsBase[] prodParamsList) {
            if (prodParamsList == null) {
                throw new ArgumentNullException("prodParamsList");
            }

            if (InProductionMode())
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);

            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.InitProduction()", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");

            ProductionParams productionParams = null;
            TicketFeedParams feedParams = null;
            DataCarrierWriteParams writeParams = null;
            TicketPrintParams printParams = new TicketPrintParams();    // default
            TicketEraseParams eraseParams = null;

            for (int i = 0; i < prodParamsList.Length; i++) {
                if (prodParamsList[i] is ProductionParams) {
                    productionParams = (ProductionParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketFeedParams) {
                    feedParams = (TicketFeedParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is DataCarrierWriteParams) {
                    writeParams = (DataCarrierWriteParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketPrintParams) {
                    printParams = (TicketPrintParams)prodParamsList[i];
                }
                else if (prodParamsList[i] is TicketEraseParams) {
                    eraseParams = (TicketEraseParams)prodParamsList[i];
                }
            }

            Co460ProductionContext prodContext = new Co460ProductionContext(this.MyActiveConfig, productionParams, feedParams, writeParams, printParams, eraseParams);
            if (productionParams != null) {
                if (productionParams.TicketStripe != null) {
                    prodContext.TicketStripe = (TicketStripe)productionParams.TicketStripe.Clone();
                }
            }

            this.AssignNewProductionContext(prodContext);
        }
        /// <summary>
        /// Each argument is checked for null and for a 'None' value before anything else. The feed
        /// parameters are then stored in the active production context. One case skips reading: the
        /// only read position is External and CreateOnly is set. The ticket is then just fed, an
        /// empty barcode identification at External is returned, and all barcode readers are chosen
        /// as sensors for the later download. Any other request goes through ReadDataCarrier with
        /// the given timeout.
        /// </summary>
        public DataCarrier ReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout) {
            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            }

            if (feedParams.FeedPosition == TicketPosition.None)
            {
                throw new ArgumentException("The feed position must not be 0!", "feedParams");
            }

            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            if (readParams.Technology == DataCarrierReadTechnology.None)
            {
                throw new ArgumentException("The read technology in the readParams must not be 0!", "readParams");
            }

            TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.ReadTicket() entered", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");

            DataCarrierReadResult readResult = null;

            Co460ProductionContext prodContext = this.ProductionContext;
            prodContext.FeedParams = feedParams;

            // ... By this the card will directly be fed to the stacker position by feeding the ticket[!!!] ...
            if (readParams.ReadPositions.Length == 1 && readParams.ContainsReadPosition(DataCarrierReadWritePosition.External) && readParams.CreateOnly) {
                // feed now ...
                this.Feed(feedParams);

                readResult = new DataCarrierReadResult();
                readResult.AssignDataCarrier(new DataCarrier(IdentificationHelper.CreateEmptyBarcodeTicketIdentification(), DataCarrierReadWritePosition.External));
                prodContext.Sensorflags = Co460.SensorFlags.AllBarcodeReaders;
            }
            else {
                readResult = this.ReadDataCarrier(feedParams, readParams, timeout);
            }

            return readResult.DataCarrier;
        }

        /// <summary>
        /// Needs an active production. It returns without printing when the ticket is at the
        /// External position. Otherwise it dithers, and optionally rotates, a clone that is
        /// disposed by the using block. This path does no size check, unlike UpdatePrintBuffer.
        /// </summary>
        public void SetImprint(Bitmap imprint) {
            Co460ProductionContext theContext = this.ProductionContext;

            if (theContext == null) {
                throw new InvalidOperationException("Method 'Co460Device.InitProduction()' was not called!");
            }

            if (theContext.CurrentPosition == Co460.TransportPosition.External) return; // (Special print data handling)

            using (Bitmap bitmap = (Bitmap)imprint.Clone()) {
                DeviceHelper.DitherBitmap(bitmap, "Co460");

                if (this.MyActiveConfig.ImprintDirection == Co460Config.ImprintOrientation.Reversed) {
                    DeviceHelper.RotateImage(bitmap);
                }

                this.UpdatePrintBufferImpl(bitmap, theContext);
            }
        }

        /// <summary>
        /// Passes the data carrier to the write implementation, together with the active production
        /// context.
        /// </summary>
        public void SetDataCarrier(DataCarrier dataCarrier) {
            Co460ProductionContext theContext = this.ProductionContext;

            if (theContext == null) {
                throw new InvalidOperationException("Method 'Co460Device.InitProduction()' was not called!");
            }

            this.WriteDataCarrierImpl(dataCarrier, theContext);
        }

        /// <summary>
        /// Needs an active production and throws InvalidOperationException without one. It sends
        /// the start command if needed, then the write-card step. Unlike ProduceNowImpl it ignores
        /// the PrintTicket flag and skips jam handling.
        /// </summary>
        public void Produce() {
            Co460ProductionContext theContext = this.ProductionContext;

            if (theContext == null) {
                throw new InvalidOperationException("Method 'Co460Device.InitProduction()' was not called!");
            }

            if (theContext.CurrentPosition == Co460.TransportPosition.External) return; // (Special print data handling)

            if (!theContext.StartCommandDone) {
                this.SendStartCommand(theContext);
            }

            this.SendWriteCard(theContext);
        }

        public void EndProduction() {
            // Only drops the shared context, like FinalizeTicketProduction.
            this.ClearProductionContext();
        }

        #endregion

        #endregion
    }
}
