/*
 * Exposes a USB-attached ticket device to client code by wrapping a Co460DeviceSO service object.
 * Nearly every public member first calls one of the base class state checks (CheckInitialized,
 * CheckClaimed, CheckOnline, CheckClaimedOnly or CheckInitializedAndOnlineAndClaimed) and then
 * forwards its arguments unchanged to the matching member of that service object. The service
 * object must be attached through OnDeviceAttach before any member that touches SO can be used.
 * Attaching also subscribes to the service object's TicketRemoved and TicketInserted events, which
 * are raised again with this wrapper as sender, and detaching unsubscribes them. Asynchronous
 * ticket reads go through base-class helpers, and continuous reads report each result through
 * DataCarrierRead on a separate thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;

using Co460 = TorvoZo.Oss.Devices.Co460;

namespace TorvoZo.Oss.Devices
{
    #region Class Co460Device

	/// <summary>
	/// Abstract, so a concrete subclass supplies the device. The class holds no fields of its own
	/// apart from its three events. All device state sits in the attached service object reached
	/// through SO, so every forwarding member depends on OnDeviceAttach having run with a
	/// Co460DeviceSO.
	/// </summary>
	public abstract class Co460Device : ClientDevice,
        ICo460Device, ICo460Extension, IBll4Configurator, IRFIDReader
    {
        #region Ctors / Dtor

        /// <summary>
        /// Does no setup. Until OnDeviceAttach supplies a service object, any member that
        /// dereferences SO cannot work.
        /// </summary>
        protected Co460Device()
        {
        }

        /// <summary>
        /// Shutdown runs only when disposing is true and the object is not yet disposed.
        /// base.Dispose is called on every path, including when the object was already disposed or
        /// when Shutdown throws.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            try
            {
                // an already disposed object shouldn't be disposed again...
                if (!this.Disposed)
                {
                    if( disposing )
                    {
                        // Shutdown is skipped on the finalizer path, where disposing is false,
                        // following the standard dispose pattern in which other managed objects
                        // may already be finalized.
                        this.Shutdown();
                    }
                }
			}
			finally
            {
                // Placed in finally so the base class releases its resources even if Shutdown
                // throws. The exception still propagates after base.Dispose returns.
                base.Dispose( disposing );
            }
		}

        #endregion

        #region PortName

        /// <summary>
        /// Always reports the constant "USB". It does no state check and ignores the attached
        /// service object, so it can be read before attach.
        /// </summary>
        public override string/*!*/ PortName
        {
            get { return "USB"; }
        }

        #endregion

        /// <summary>
        /// Casts the base DeviceSO on every access rather than caching it. OnDeviceAttach
        /// guarantees the type, so the cast only fails if DeviceSO holds something else. If
        /// DeviceSO is null, the cast yields null and the forwarded call throws
        /// NullReferenceException.
        /// </summary>
        private Co460DeviceSO/*!*/ SO
        {
            get => (Co460DeviceSO)DeviceSO;
        }

        #region OnAttached / OnDetach / OnClaimed / OnReleased

        /// <summary>
        /// Both checks run before base.OnDeviceAttach, so an argument of the wrong type never
        /// reaches base-class state.
        /// </summary>
        protected override void OnDeviceAttach(DeviceSO/*!*/ deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException(nameof(deviceSO));
            }
            if (!(deviceSO is Co460DeviceSO))
            {
                throw new ArgumentException("Wrong device type, must be of type Co460DeviceSO", nameof(deviceSO));
            }

            // The base attach runs before the event subscriptions. If the base rejects the object
            // and throws, no handlers are left attached to it.
            base.OnDeviceAttach(deviceSO);

            Co460DeviceSO co460So = (Co460DeviceSO)deviceSO;

            //add these two handler o ensure, that we get an event once the ticket has left the printer/the scanner again.
        	co460So.TicketRemoved += DeviceSO_TicketRemoved;
        	co460So.TicketInserted += DeviceSO_TicketInserted;
        }

        /// <summary>
        /// Mirrors OnDeviceAttach in reverse order: the handlers are removed first and the base
        /// detach runs last, so no ticket event is forwarded while the base is tearing down.
        /// </summary>
        protected override void OnDeviceDetach(DeviceSO/*!*/ deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException(nameof(deviceSO));
            }
            if (!(deviceSO is Co460DeviceSO))
            {
                throw new ArgumentException("Wrong device type, must be of type Co460DeviceSO", nameof(deviceSO));
            }

            Co460DeviceSO co460So = (Co460DeviceSO)deviceSO;
            co460So.TicketRemoved -= DeviceSO_TicketRemoved;
            co460So.TicketInserted -= DeviceSO_TicketInserted;

            base.OnDeviceDetach(deviceSO);
        }

        /// <summary>
        /// Only calls the base. It remains an override point for subclasses, and OnDeviceReleased
        /// below does the same.
        /// </summary>
        protected override void OnDeviceClaimed()
        {
            base.OnDeviceClaimed();
        }

        protected override void OnDeviceReleased()
        {
            base.OnDeviceReleased();
        }

        #endregion

        #region Recover

        /// <summary>
        /// Unlike the other members, this one calls no throwing state check. IsInitialized is only
        /// a query, so the method returns a bool in every state, and false when the device was
        /// never initialized.
        /// </summary>
        public bool TryRecover()
        {
            // When COM channel initialization fails, InitializeDevice() throws
            // an exception without setting "initialized" flag. In that case, we do
            // not do a device specific recovery but report failure. Recovery will
            // be done at the next DetectDevices() which detects the device as
            // "visible". VisibilityDetected() will call OpenCommunicationChannel()
            // and on success, InitializeDevice().
            // If the communication channel could successfully be initialized,
            // we do a device specific recovery in SO.TryRecover().

            bool result = false;
            if (IsInitialized())
            {
                result = SO.TryRecover();
            }
            return result;
        }

        #endregion

        #region Ticket Printer - Sync

        /// <summary>
        /// Forwards the production parameters unchanged. A call with no arguments passes an empty
        /// array. Together with ProduceNow and FinalizeTicketProduction it forms the production
        /// sequence, and this wrapper does not enforce the order of those calls.
        /// </summary>
        public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
        {
            this.CheckClaimed();
            this.SO.InitializeTicketProduction(prodParamsList);
        }

        public void ProduceNow()
        {
            this.CheckClaimed();
            this.SO.ProduceNow();
        }

        public void FinalizeTicketProduction()
        {
            // This is the only member in the class that uses CheckClaimedOnly rather than
            // CheckClaimed before forwarding.
            this.CheckClaimedOnly();
            this.SO.FinalizeTicketProduction();
        }

        #endregion

        #region Data Carriers - Sync

        /// <summary>
        /// The "finished" trace is written only when CheckClaimed and the SO call both return
        /// normally. A trace with "entered" but no "finished" therefore marks a call that threw.
        /// </summary>
        public void WriteDataCarrier(DataCarrier/*!*/ dataCarrier)
        {
	        TorvoZo.Common.Trace.Trace.Write("Co460Device.WriteDataCarrier() entered",
		        System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");

            this.CheckClaimed();
            this.SO.WriteDataCarrier(dataCarrier);

	        TorvoZo.Common.Trace.Trace.Write("Co460Device.WriteDataCarrier() finished",
		        System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
        }

        /// <summary>
        /// Same as the overload above, with write parameters added. Both overloads write identical
        /// trace text, so the trace cannot tell which overload ran.
        /// </summary>
        public void WriteDataCarrier(DataCarrier/*!*/ dataCarrier,
                                     DataCarrierWriteParams/*!*/ writeParams)
        {
	        TorvoZo.Common.Trace.Trace.Write("Co460Device.WriteDataCarrier() entered",
		        System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");

            this.CheckClaimed();
            this.SO.WriteDataCarrier(dataCarrier, writeParams);

	        TorvoZo.Common.Trace.Trace.Write("Co460Device.WriteDataCarrier() finished",
		        System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
        }

        #endregion

        #region Ticket Erasing - Sync

        /// <summary>
        /// Requires a claim and returns the service object's TicketEraseResult unchanged.
        /// </summary>
        public TicketEraseResult EraseTicket(TicketEraseParams/*!*/ eraseParams)
        {
            this.CheckClaimed();
            return this.SO.EraseTicket(eraseParams);
        }

        #endregion

        #region Ticket Reading - Sync

        /// <summary>
        /// Needs only initialization, not a claim, so a client that does not hold the device can
        /// still ask where a single read of the given media type would happen.
        /// </summary>
        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
        {
            this.CheckInitialized();
            return this.SO.DetermineSingleReadPosition(ticketMediaType);
        }

        /* currently these parameters are not available via the client:
         *  - numberAttempts
         *
         * at ReadingDevice level "feedTimeout" is named "timeout" because this method is usually
         * used to feed the ticket to the "read position" (detected by the device via "probing"),
         * and not really "wait/!feed" for a ticket to become available.
         * 
         * per default CO does a single attempt to feed the ticket to the read position.
         * if no ticket is available or feeding failed, an exception is thrown.
         * there is no endless feeding, there is only one attempt to feed. 
         */
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams/*!*/ feedParams,
            DataCarrierReadParams/*!*/ readParams,
            int timeout)
        {
            // A claim is required here, whereas DetermineSingleReadPosition above needs only
            // initialization.
            this.CheckClaimed();

	        // The service object's result is passed back only after ReadingDevice has been set to
	        // this wrapper. Consumers therefore see the Co460Device, not the service object, as
	        // the reader.
	        DataCarrierReadResult result = this.SO.ReadDataCarrier(feedParams, readParams, timeout);

            // sync read doesn't trigger an event, but doesn't hurt to set it anyhow...
            result.ReadingDevice = this;

            return result;
        }

        /// <summary>
        /// Passes no TicketFeedParams, so no feed parameters reach the service object. Otherwise it
        /// matches the overload above, including setting ReadingDevice to this wrapper.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams/*!*/ readParams, int timeout)
        {
            this.CheckClaimed();

	        DataCarrierReadResult result = this.SO.ReadDataCarrier(readParams, timeout);

            // sync read doesn't trigger an event, but doesn't hurt to set it anyhow...
            result.ReadingDevice = this;

            return result;
        }

        #endregion

        #region Ticket Detection - Sync

        /// <summary>
        /// Requires a claim and forwards the antenna position unchanged. It returns the service
        /// object's answer.
        /// </summary>
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            this.CheckClaimed();
            return this.SO.IsDataCarrierPresent(antenna);
        }

        #endregion

        #region Ticket Positioner - Sync

        /// <summary>
        /// The position lists, DefaultEjectPosition and SupportedTicketPositions need only
        /// initialization, so they can be read by clients that have not claimed the device.
        /// </summary>
        public TicketPosition[] AvailablePositions
        {
            get
            {
                this.CheckInitialized();
                return this.SO.AvailablePositions;
            }
        }

        public TicketPosition DefaultEjectPosition
        {
            get
            {
                this.CheckInitialized();
                return this.SO.DefaultEjectPosition;
            }
        }

        /// <summary>
        /// Moves a ticket between two positions. Both Transport overloads require a claim and
        /// differ only in whether TransportOptions are forwarded.
        /// </summary>
        public void Transport(TicketPosition source, TicketPosition destination)
        {
            this.CheckClaimed();
            this.SO.Transport(source, destination);
        }

        public void Transport(TicketPosition source, TicketPosition destination, TransportOptions options)
        {
            this.CheckClaimed();

            this.SO.Transport(source, destination, options);
        }

        /// <summary>
        /// The three Feed overloads take a source position alone, a source with a timeout, or a
        /// TicketFeedParams object, and each forwards to the service object's overload of the same
        /// shape.
        /// </summary>
        public void Feed(TicketPosition source)
        {
            this.CheckClaimed();
            this.SO.Feed(source);
        }

        public void Feed(TicketPosition source, int timeout)
        {
            this.CheckClaimed();
            this.SO.Feed(source, timeout);
        }

        public void Feed(TicketFeedParams/*!*/ feedParams)
        {
            this.CheckClaimed();
            this.SO.Feed(feedParams);
        }

        /// <summary>
        /// The Eject overloads follow the same pattern: no argument, an explicit destination, or a
        /// TicketEjectParams object.
        /// </summary>
        public void Eject()
        {
            this.CheckClaimed();
            this.SO.Eject();
        }

        public void Eject(TicketPosition destination)
        {
	        this.CheckClaimed();
	        this.SO.Eject(destination);
        }

        public void Eject(TicketEjectParams/*!*/ ejectParams)
        {
	        this.CheckClaimed();
	        this.SO.Eject(ejectParams);
        }

        /// <summary>
        /// The throwing form: it checks only the claim, and any failure from the service object
        /// reaches the caller.
        /// </summary>
        public bool IsTicketInPosition(TicketPosition position)
        {
            this.CheckClaimed();
            return this.SO.IsTicketInPosition(position);
        }

        /// <summary>
        /// Uses the stricter combined check and runs it inside the try, so a DeviceException from
        /// the check itself is also suppressed. Only DeviceException is caught. With
        /// suppressException true and an offline device, the method writes a warning trace and
        /// returns false.
        /// </summary>
        public bool IsTicketInPosition(TicketPosition position, bool suppressException)
        {
            bool result = false;
            try
            {
                this.CheckInitializedAndOnlineAndClaimed();
                // suppressException is not passed down here. Suppression for the single-position
                // form is handled entirely in this wrapper.
                result = this.SO.IsTicketInPosition(position);
            }
            catch (DeviceException deviceExc)
            {
                if (suppressException)
                {
		            TorvoZo.Common.Trace.Trace.Write(
                        "Co460Device.IsTicketInPosition() error: " + deviceExc.Message,
                        System.Diagnostics.TraceLevel.Warning, "Co460", "CDL");
                }
                else
                {
                    // The bare throw rethrows the original DeviceException with its stack trace
                    // intact.
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike the single-position overload, this one also passes suppressException to the
        /// service object, which receives the list as given. The catch below only handles a
        /// DeviceException that still escapes, and false is returned in that case.
        /// </summary>
        public bool IsTicketInPosition(IList<TicketPosition>/*!*/ positionList, bool suppressException)
        {
            bool result = false;
            try
            {
                this.CheckInitializedAndOnlineAndClaimed();
                result = this.SO.IsTicketInPosition(positionList, suppressException);
            }
            catch (DeviceException deviceExc)
            {
                if (suppressException)
                {
		            TorvoZo.Common.Trace.Trace.Write(
                        "Co460Device.IsTicketInPosition() error: " + deviceExc.Message,
                        System.Diagnostics.TraceLevel.Warning, "Co460", "CDL");
                }
                else
                {
                    throw;
                }
            }

            return result;
        }

        #endregion

        public TicketPosition[] SupportedTicketPositions
        {
            get
            {
                this.CheckInitialized();
                return this.SO.SupportedTicketPositions;
            }
        }
        #region IDrawer Members

        /// <summary>
        /// Opening the drawer requires a claim. Reading the DrawerState property needs only
        /// initialization.
        /// </summary>
        public void OpenDrawer()
        {
            this.CheckClaimed();
            this.SO.OpenDrawer();
        }

        // Auswerten des Property-Wertes geschieht im Client-Code!
        public DrawerState DrawerState
        {
            // Needs only initialization, so client code can read the drawer state without holding
            // a claim. GetDrawerState below requires one.
            get
            {
                this.CheckInitialized();
                return this.SO.DrawerState;
            }
        }

        public DrawerState GetDrawerState()
        {
            this.CheckClaimed();
            return this.SO.GetDrawerState();
        }

        #endregion

        #region Ticket Printer Capabilities Training

        /// <summary>
        /// Capabilities are a read-only query and need only initialization.
        /// </summary>
        public TicketPrinterCapabilities TicketPrinterCapabilities
        {
            get
            {
                this.CheckInitialized();
                return this.SO.TicketPrinterCapabilities;
            }
        }

        #endregion

        #region Ticket Printer - Sync

        /// <summary>
        /// Synchronous printing of a supplied bitmap, bracketed by verbose traces. The "finished"
        /// trace is written only on success.
        /// </summary>
        public void PrintTicket(Bitmap/*!*/ imprint, TicketPrintParams/*!*/ printParams)
        {
	        TorvoZo.Common.Trace.Trace.Write("Co460Device.PrintTicket() entered",
		        System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");

            this.CheckClaimed();
            this.SO.PrintTicket(imprint, printParams);

	        TorvoZo.Common.Trace.Trace.Write("Co460Device.PrintTicket() finished",
		        System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
        }

        /// <summary>
        /// The test card, print-buffer clearing and buffer updates each require a claim and are
        /// forwarded unchanged.
        /// </summary>
        public void PrintTestCard(TicketTestCardParams/*!*/ printParams)
        {
            this.CheckClaimed();
            this.SO.PrintTestCard(printParams);
        }

        public void ClearPrintBuffer()
        {
            this.CheckClaimed();
            this.SO.ClearPrintBuffer();
        }

        public void UpdatePrintBuffer(Bitmap/*!*/ imprint)
        {
            this.CheckClaimed();
            this.SO.UpdatePrintBuffer(imprint);
        }

        #endregion

        #region Ticket Printer - Async

        /// <summary>
        /// Takes no bitmap, unlike the synchronous PrintTicket(imprint, printParams) overload. It
        /// returns the service object's TicketPrintResult directly.
        /// </summary>
        public TicketPrintResult PrintTicket(TicketPrintParams/*!*/ printParams)
        {
            this.CheckClaimed();
            return this.SO.PrintTicket(printParams);
        }

        #endregion

        /// <summary>
        /// A read-only query that needs only initialization.
        /// </summary>
        public bool IsWirelessConnection()
        {
            this.CheckInitialized();
            return this.SO.IsWirelessConnection();
        }
        #region IVersionInfoProvider Members
        #region Device Information

        /// <summary>
        /// Serial number and device id need only initialization. Each read goes to the service
        /// object rather than to a cached value.
        /// </summary>
        public string DeviceSerialNumber
        {
            get
            {
                this.CheckInitialized();
                return this.SO.DeviceSerialNumber;
            }
        }

        public string DeviceId
        {
            get
            {
                this.CheckInitialized();
                return this.SO.DeviceId;
            }
        }

        #endregion

        #region Firmware Update


        // Achtung: mögliche Nebeneffekt, hiermit verzögert sich die Initialisierung
        // des Device-Objects, d.h. der Devicecontroller-Client wird blockieren...
        public FileFilterCollection/*?*/ CreateFirmwareFileNameFilter()
        {
            this.CheckInitialized();
            return this.SO.CreateFirmwareFileNameFilter();
        }

        public bool IsFirmwareFileNameCorrect(string/*!*/ fileName)
        {
            this.CheckInitialized();
            return this.SO.IsFirmwareFileNameCorrect(fileName);
        }

        public bool CanHandleFirmwareFile(string/*!*/ fileName)
        {
            this.CheckInitialized();
            return this.SO.CanHandleFirmwareFile(fileName);
        }

        public Collection<FirmwareUpdate>/*?*/ CollectFirmwareUpdate(string/*!*/ directoryName,
            SearchOption searchOption)
        {
            // Checks initialization before the online state, so an uninitialized device reports
            // that first. No claim is needed to search a directory for updates.
            this.CheckInitialized();
            this.CheckOnline();

            return this.SO.CollectFirmwareUpdate(directoryName, searchOption);
        }

        /// <summary>
        /// Each CheckFirmwareUpdate overload runs the same two checks and forwards to the service
        /// object's overload with the same parameters.
        /// </summary>
        public Collection<FirmwareUpdate>/*?*/ CheckFirmwareUpdate(string/*!*/ directory)
        {
            this.CheckInitialized();
            this.CheckOnline();

            return this.SO.CheckFirmwareUpdate(directory);
        }

        public Collection<FirmwareUpdate>/*?*/ CheckFirmwareUpdate(string/*!*/ directory,
                                                                   SearchOption searchOption)
        {
            this.CheckInitialized();
            this.CheckOnline();

            return this.SO.CheckFirmwareUpdate(directory, searchOption);
        }

        public Collection<FirmwareUpdate>/*?*/ CheckFirmwareUpdate(string/*!*/ directory,
                                                                   SearchOption searchOption,
                                                                   bool useDirectoryVersion)
        {
            this.CheckInitialized();
            this.CheckOnline();
            return this.SO.CheckFirmwareUpdate(directory,
                                               searchOption,
                                               useDirectoryVersion);
        }

        /// <summary>
        /// Unlike the firmware queries above, applying an update requires a claim.
        /// </summary>
        public void UpdateFirmware(FirmwareUpdate/*!*/ firmwareUpdate)
        {
            this.CheckClaimed();
            this.SO.UpdateFirmware(firmwareUpdate);
        }

        public void UpdateFirmware(string/*!*/ fileName)
        {
            this.CheckClaimed();
            this.SO.UpdateFirmware(fileName);
        }

        /// <summary>
        /// subDeviceId is forwarded unchanged. This wrapper does not check its range.
        /// </summary>
        public void UpdateFirmware(string/*!*/ fileName, int subDeviceId)
        {
            this.CheckClaimed();
            this.SO.UpdateFirmware(fileName, subDeviceId);
        }

        #endregion
        #endregion
        #region DCClient notification

        /// <summary>
        /// Only calls the base. It remains an override point for subclasses.
        /// </summary>
        protected override void OnNotifySent(NotifySentEventArgs args)
        {
            base.OnNotifySent(args);
        }

        #endregion

        #region Cleaning

        /// <summary>
        /// Both cleaning overloads require a claim. The second also passes a feed timeout.
        /// </summary>
        public void StartCleaningCycle()
        {
            this.CheckClaimed();
            this.SO.StartCleaningCycle();
        }

        public void StartCleaningCycle(int feedTimeout)
        {
            this.CheckClaimed();
            this.SO.StartCleaningCycle(feedTimeout);
        }

        #endregion
        
        #region Calibration

        /// <summary>
        /// Calibration has only the timeout form.
        /// </summary>
        public void StartCalibrationCycle(int feedTimeout)
        {
            this.CheckClaimed();
            this.SO.StartCalibrationCycle(feedTimeout);
        }

        #endregion

        #region Ticket Printing - Ticket Events

        // Achtung: die Events hier kommen von der darunterliegenden Co460DeviceSO,
        // sind aber nicht 1:1 gleich des Interfaces ITicketPrinter x aufgeteilt.
        // Asynchrone Anforderungen und die daraus resultierenden Events beziehen sich
        // immer auf den Drucker, z.B. Drucker abschalten?; hierfür sind stets das
        // ITicketPrinter2-Event TicketRemoved oder TicketInserted relevant.

        public event EventHandler<TicketRemovedEventArgs> TicketRemoved;

        /// <summary>
        /// The sender, which is the service object, is dropped. The args instance is passed on
        /// unchanged and re-raised with this wrapper as sender.
        /// </summary>
        private void DeviceSO_TicketRemoved(object sender, TicketRemovedEventArgs args)
        {
            this.OnTicketRemoved(args);
        }

        /// <summary>
        /// Virtual, so subclasses can intercept or extend the re-raise. When no handler is
        /// subscribed, nothing happens.
        /// </summary>
        protected virtual void OnTicketRemoved(TicketRemovedEventArgs args)
        {
            if (this.TicketRemoved != null)
            {
                this.TicketRemoved(this, args);
            }
        }

        public event EventHandler<TicketInsertedEventArgs> TicketInserted;

        /// <summary>
        /// Same relay as DeviceSO_TicketRemoved, but for inserted tickets.
        /// </summary>
        private void DeviceSO_TicketInserted(object sender, TicketInsertedEventArgs args)
        {
            this.OnTicketInserted(args);
        }

        protected virtual void OnTicketInserted(TicketInsertedEventArgs args)
        {
            if (this.TicketInserted != null)
            {
                this.TicketInserted(this, args);
            }
        }

        #endregion

        #region Ticket Printer - Discard

        /// <summary>
        /// Tries to eject the currently printed ticket and transport it to the waste bin.
        /// CO460 moves the ticket to W1; we currently don't have hardware with
        /// more bust bins...
        /// </summary>
        public void DiscardTicket()
        {
            // DiscardTicket and DiscardTicket(destination) use the combined initialized, online
            // and claimed check, which is stricter than the plain CheckClaimed used by most of the
            // class.
            this.CheckInitializedAndOnlineAndClaimed();
            this.SO.DiscardTicket();
        }

        /// <summary>
        /// Implements throw/no-throw variant of "DiscardTicket()".
        /// </summary>
        public void DiscardTicket(bool suppressExc)
        {
            try
            {
                // The check sits inside the try, so with suppressExc true a failed state check is
                // swallowed too. suppressExc is also passed to the service object, and any
                // exception other than DeviceException propagates either way.
                this.CheckInitializedAndOnlineAndClaimed();
                this.SO.DiscardTicket(suppressExc);
            }
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    //rethrow the exception
                    throw;
                }
            }
        }

        /// <summary>
        /// Discard ticket at the desired position, usually used to discard only cards rejected by the encoder
        /// in the case for reusable cards. Test card must be discarded at the escrow, because of an exist RFID,
        /// which could be left at this position.
        /// </summary>
        /// <param name="destination"></param>
        public void DiscardTicket(TicketPosition destination)
        {
            this.CheckInitializedAndOnlineAndClaimed();
            this.SO.DiscardTicket(destination);
        }

        /// <summary>
        /// Implements throw/no-throw variant of "DiscardTicket(destination)".
        /// </summary>
        public void DiscardTicket(TicketPosition destination, bool suppressExc)
        {
            try
            {
                // Same suppression scheme as DiscardTicket(bool), but for the given destination.
                this.CheckInitializedAndOnlineAndClaimed();
                this.SO.DiscardTicket(destination, suppressExc);
            }
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    //rethrow the exception
                    throw;
                }
            }
        }

        /// <summary>
        /// Discard all tickets.
        /// 
        /// This method encapsulates the logic to move all ticket positions to the default output.
        /// </summary>
        public void DiscardAllTickets()
        {
            // Uses only CheckClaimed. It does not require the online state that DiscardTicket
            // checks.
            this.CheckClaimed();
            this.SO.DiscardAllTickets();
        }

        /// <summary>
        /// Implements throw/no-throw variant of "DiscardAllTickets()".
        /// </summary>
        public void DiscardAllTickets(bool suppressExc)
        {
            try
            {
                // As with the other suppressing variants, a DeviceException from CheckClaimed is
                // swallowed when suppressExc is true.
                this.CheckClaimed();
                this.SO.DiscardAllTickets(suppressExc);
            }
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    //rethrow the exception
                    throw;
                }
            }
        }

        /// <summary>
        /// Discard all tickets.
        /// 
        /// This method encapsulates the logic to move all ticket positions to the desired position.
        /// </summary>
        public void DiscardAllTickets(TicketPosition destination)
        {
            // Also uses only CheckClaimed, like the parameterless DiscardAllTickets.
            this.CheckClaimed();
            this.SO.DiscardAllTickets(destination);
        }

        /// <summary>
        /// Implements throw/no-throw variant of "DiscardAllTickets(destination)".
        /// </summary>
        public void DiscardAllTickets(TicketPosition destination, bool suppressExc)
        {
            try
            {
                // This is the only DiscardAllTickets overload that uses the combined initialized,
                // online and claimed check.
                this.CheckInitializedAndOnlineAndClaimed();
                this.SO.DiscardAllTickets(destination, suppressExc);
            }
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    //rethrow the exception
                    throw;
                }
            }
        }

        #endregion  
        
        #region CO460 Commands
        #region CO request - Shutter Commands

        /// <summary>
        /// Opens the shutter.
        /// </summary>
        public void OpenShutter()
        {
            // The shutter commands require a claim and take no arguments.
            this.CheckClaimed();

            this.SO.OpenShutter();
        }

        /// <summary>
        /// Closes the shutter.
        /// </summary>
        public void CloseShutter()
        {
            this.CheckClaimed();
            this.SO.CloseShutter();
        }

        #endregion

        #region CO request - Heating/FreshAir Commands
        /// <summary>
        /// Switches the FESH Air (counterpart to HAZE Heating) on/off, if a CO is equipped with this feature.
        /// Value is given in degree Celsius.
        /// </summary>
        /// <param name="freshAirOffTemp">The temperature to switch off heating</param>
        /// <param name="freshAirOnTemp">The temperature to switch on heating.</param>
        public void SetFreshAirLevel(int freshAirOffTemp, int freshAirOnTemp)
        {
            // The parameters come in the order off then on, while SetHeatingLevel takes on then
            // off. Both are forwarded in the order given.
            this.CheckClaimed();
            this.SO.SetFreshAirLevel(freshAirOffTemp, freshAirOnTemp);
        }

        /// <summary>
        /// Switches the heating on/off, if an HTM is configured.
        /// Value is given in degree Celsius.
        /// </summary>
        /// <param name="heatingOnTemp">The temperature to switch on heating.</param>
        /// <param name="heatingOffTemp">The temperature to switch off heating</param>
        public void SetHeatingLevel(int heatingOnTemp, int heatingOffTemp)
        {
            // The temperatures are passed through unchanged. This wrapper checks no range.
            this.CheckClaimed();
            this.SO.SetHeatingLevel(heatingOnTemp, heatingOffTemp);
        }

        /// <summary>
        /// Get the current heating status of the hardware, if the hardware is equipped with heating facility.
        /// The HTM Heating support a range from -40 to +100 degree Celsius.
        /// </summary>
        /// <returns>Returns a structure, which contains the current heating status of the device.</returns>
        public Co460.HeatingStatus GetHeatingStatus()
        {
            // This is a query, yet it requires a claim, not just initialization.
            this.CheckClaimed();
            return this.SO.GetHeatingStatus();
        }
        #endregion

        #region Card Eraser

        /// <summary>
        /// Erases an existing magnetic stripe on a card.
        /// </summary>
        /// <param name="eject"></param>
        public void EraseMagneticTicket(bool eject)
        {
            this.CheckClaimed();
            // The eject flag is forwarded as given.
            this.SO.EraseMagneticTicket(eject);
        }

        #endregion

        #region Device Equipment

        /// <summary>
        /// Checks, if a CO is equipped with the optional hardware component.
        /// E.g. HTM, Card Eraser etc
        /// </summary>
        public bool IsEquippedWith(Co460.UtilisationBits hardware)
        {
            // A claim is required even for this equipment query.
            this.CheckClaimed();
            return this.SO.IsEquippedWith(hardware);
        }

        /// <summary>
        /// Marked obsolete, so callers get a compiler warning. Its body is identical to
        /// GetDeviceEquipment.
        /// </summary>
        [Obsolete("use method 'GetDeviceEquipment()' instead!")]
        public Co460.Utilisation RetrieveDeviceEquipment()
        {
            this.CheckClaimed();
            return this.SO.GetDeviceEquipment();
        }

        public Co460.Utilisation GetDeviceEquipment()
        {
            this.CheckClaimed();
            return this.SO.GetDeviceEquipment();
        }

        #endregion

        #region CardPositions

        /// <summary>
        /// Returns the card position settings loaded form the device
        /// </summary>
        /// <returns></returns>
        public Co460.CardPositions RetrieveCardPositions()
        {
            // Returns the card positions from the service object and needs only initialization.
            this.CheckInitialized();
            return this.SO.RetrieveCardPositions();
        }

        #endregion

        /// <summary>
        /// Requires a claim and takes no arguments.
        /// </summary>
        public void Reconfigure()
        {
            this.CheckClaimed();
            this.SO.Reconfigure();
        }

        #region Scanner LED Intensity Level

        /// <summary>
        /// The LED position and both intensity values are forwarded without a range check.
        /// </summary>
        public void SetScannerLedLightIntensity(Co460.ScannerLedPosition ledPosition, int visibleIntensity, int infraredIntensity)
        {
            this.CheckClaimed();
            this.SO.SetScannerLedLightIntensity(ledPosition, visibleIntensity, infraredIntensity);
        }

        public void SwitchBarcodeScannerIRLed(bool onOff)
        {
            this.CheckClaimed();
            this.SO.SwitchBarcodeScannerIRLed(onOff);
        }

        #endregion

        #region Moving direct access
        /// <summary>
        /// Velocity and distance are forwarded as floats without any check. The Ext variants
        /// further down forward to the service object's Ext counterparts in the same way.
        /// </summary>
        public void MoveTicket(float velocity, float distance)
        {
            this.CheckClaimed();
            this.SO.MoveTicket(velocity, distance);
        }

        public Co460.MagneticDataSettings GetMagneticDataSettings()
        {
            this.CheckClaimed();
            return this.SO.GetMagneticDataSettings();
        }

        /// <summary>
        /// offset and size are forwarded unchanged. This wrapper applies no bounds.
        /// </summary>
        public Co460.MagneticDataSample GetMagneticDataSample(int offset, int size)
        {
            this.CheckClaimed();
            return this.SO.GetMagneticDataSample(offset, size);
        }

        public MagneticTrackInfo RetrieveMagneticTrackInfo()
        {
            this.CheckClaimed();
            return this.SO.RetrieveMagneticTrackInfo();
        }

        /// <summary>
        /// Requires a claim, like WriteDataCarrier.
        /// </summary>
        public void WriteMagneticStripeData(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
	        // Bracketed by verbose traces like WriteDataCarrier. The "finished" trace appears only
	        // when the write succeeds.
	        TorvoZo.Common.Trace.Trace.Write("Co460Device.WriteMagneticStripeData() entered",
		        System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");

            this.CheckClaimed();
            this.SO.WriteMagneticStripeData(dataCarrier, writeParams);

	        TorvoZo.Common.Trace.Trace.Write("Co460Device.WriteMagneticStripeData() finished",
		        System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
        }

        public void EnableExtendedCommands(string activationKey)
        {
            this.CheckClaimed();
            // The activation key is forwarded as given and is not written to the trace.
            this.SO.EnableExtendedCommands(activationKey);
        }

        public void SwitchInfraredLed(bool newVal)
        {
            this.CheckClaimed();
            this.SO.SwitchInfraredLed(newVal);
        }

        /// <summary>
        /// Unlike SetScannerLedLightIntensity, the target is chosen by a UtilisationBits value.
        /// </summary>
        public void SetLedIntensity(Co460.UtilisationBits barcodeReader, int visibleIntensity, int infraredIntensity)
        {
            this.CheckClaimed();
            this.SO.SetLedIntensity(barcodeReader, visibleIntensity, infraredIntensity);
        }

        public void MoveTicketForward(Co460.TicketMovementStep movementStep)
        {
            this.CheckClaimed();
            this.SO.MoveTicketForward(movementStep);
        }

        public void MoveTicketBackward(Co460.TicketMovementStep movementStep)
        {
            this.CheckClaimed();
            this.SO.MoveTicketBackward(movementStep);
        }

        public void MoveTicketExt(float velocity, float distance)
        {
            this.CheckClaimed();
            this.SO.MoveTicketExt(velocity, distance);
        }

        public Co460.MagneticDataSettings GetMagneticDataSettingsExt()
        {
            this.CheckClaimed();
            return this.SO.GetMagneticDataSettingsExt();
        }

        public Co460.MagneticDataSample GetMagneticDataSampleExt(int offset, int size)
        {
            this.CheckClaimed();
            return this.SO.GetMagneticDataSampleExt(offset, size);
        }

        public MagneticTrackInfo RetrieveMagneticTrackInfoExt()
        {
            this.CheckClaimed();
            return this.SO.RetrieveMagneticTrackInfoExt();
        }

        #endregion
        #endregion
        #region IBll4Configurator

        public void ClearPermissionTable()
        {
            // Every IBll4Configurator member requires a claim and forwards unchanged to the
            // service object.
            CheckClaimed();
            SO.ClearPermissionTable();
        }

        public void SetPermissionTable(Bll4PermissionTable table)
        {
            CheckClaimed();
            SO.SetPermissionTable(table);
        }

        public void ApplyPermissionTable(Bll4PermissionTable table)
        {
            CheckClaimed();
            SO.ApplyPermissionTable(table);
        }

        public void ClearChipIds()
        {
            CheckClaimed();
            SO.ClearChipIds();
        }

        public void SetChipIds(params int[] chipIds)
        {
            CheckClaimed();
            // With params, a call with no arguments forwards an empty array rather than null.
            SO.SetChipIds(chipIds);
        }

        public void ApplyChipIds(params int[] chipIds)
        {
            CheckClaimed();
            SO.ApplyChipIds(chipIds);
        }

        public System.Collections.Generic.List<Bll4ConfigRecord> GetConfigRecords()
        {
            CheckClaimed();
            return SO.GetConfigRecords();
        }

        public void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
        {
            CheckClaimed();
            SO.SetConfigRecords(configRecords);
        }

        public void ClearConfigRecords()
        {
            CheckClaimed();
            SO.ClearConfigRecords();
        }

        #region Activation

        public void InitProduction(params ProductionParamsBase[] prodParamsList)
        {
            CheckClaimed();
            // The activation methods InitProduction, SetImprint, SetDataCarrier, Produce,
            // EndProduction and EjectTicket all require a claim, and this wrapper enforces no
            // order between them.
            SO.InitProduction(prodParamsList);
        }

        public DataCarrier ReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            CheckClaimed();
            // Returns a bare DataCarrier. Unlike ReadDataCarrier, no ReadingDevice is set on the
            // result.
            return SO.ReadTicket(feedParams, readParams, timeout);
        }

        public void SetImprint(Bitmap imprint)
        {
            CheckClaimed();
            SO.SetImprint(imprint);
        }

        public void SetImprint(Bitmap imprint, SizeF originalSize)
        {
            CheckClaimed();
            SO.SetImprint(imprint);
        }

        public void SetImprint(Bitmap imprint, TicketPrintParams printParams)
        {
            CheckClaimed();
            // Forwards both the bitmap and the print parameters.
            SO.SetImprint(imprint, printParams);
        }

        public void SetDataCarrier(DataCarrier dataCarrier)
        {
            CheckClaimed();
            // Both SetDataCarrier overloads require a claim. The second also passes write
            // parameters.
            SO.SetDataCarrier(dataCarrier);
        }

        public void SetDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            CheckClaimed();
            SO.SetDataCarrier(dataCarrier, writeParams);
        }

        public void Produce()
        {
            CheckClaimed();
            SO.Produce();
        }

        public void EndProduction()
        {
            CheckClaimed();
            SO.EndProduction();
        }

        public void EjectTicket()
        {
            CheckClaimed();
            SO.EjectTicket();
        }

        #region ICoFunctionality

        public uint GetId()
        {
            CheckInitialized();
            // Needs only initialization. It returns the unsigned id from the service object.
            return SO.GetId();
        }

        #endregion

        #endregion

        #endregion
        #region IDM_RFID

        #region Direct Mode RFID Access Methods

        #region DM Reader Access



        public byte[] SendIsoCommand(byte[] isoCommand)
        {
            // The ISO command bytes and the reply bytes pass through unchanged in both directions.
            CheckClaimed();
            return SO.SendIsoCommand(isoCommand);
        }


        public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
        {
            // The transaction counter and online id reads require a claim and forward the chosen
            // read unit, along with the flags where given.
            CheckClaimed();
            return SO.ReadTransactionCounter(antenna);
        }

        public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna,
            Bll4.OnlineIdReadFlags options)
        {
            CheckClaimed();
            return SO.ReadOnlineId(antenna, options);

        }

        #endregion
        #region Layer based methods

        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna,
            Bll4.ReadFlags options)
        {
            // The layer-based reads come in two forms: by antenna and flags, or by a previously
            // obtained PhysicalCardDataCollection.
            CheckClaimed();
            return SO.ReadCardData(antenna, options);

        }

        public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
        {
            CheckClaimed();
            return SO.ReadCardData(cardDatas);

        }
        #endregion

        #region FreeSpace directory
        public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(uint chipId, ulong serialNumber,
            Bll4.ReadUnit readUnit)
        {
            CheckClaimed();
            // The free-space directory is selected by chip id, serial number and read unit, all
            // forwarded unchanged.
            return SO.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
        }

        public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory,
            Bll4.FreeSpaceDirectoryEntry directoryEntry)
        {
            CheckClaimed();
            return SO.ReadFreeSpaceLayer(directory, directoryEntry);
        }

        public void WriteLayer(Bll4.FreeSpaceDirectory directory,
            byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData)
        {
            // The layer number, flags, optional expiration date and data bytes go to the service
            // object as given.
            CheckClaimed();
            SO.WriteLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);
        }

        public int CreateLayer(Bll4.FreeSpaceDirectory directory,
            byte directoryFlags, Date? expirationDate, byte[] layerData)
        {
            CheckClaimed();
            // Returns the int produced by the service object for the created layer.
            return SO.CreateLayer(directory, directoryFlags, expirationDate, layerData);
        }

        public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
        {
            CheckClaimed();
            SO.DeleteLayer(directory, layerNumber);
        }

        #endregion

        #region Table based directory

        public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
        {
            CheckClaimed();
            // The table-based directory methods mirror the free-space ones, using Bll4.Directory
            // instead of FreeSpaceDirectory.
            return SO.ReadDirectory(antenna);
        }

        public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
        {
            CheckClaimed();
            return SO.ReadLayer(directory, layerNumber);
        }

        public void WriteLayer(Bll4.Directory directory, int layerNumber,
            int applicationNumber, int companyNumber, Bll4.LayerData layerData,
            Bll4.WriteFlags writeFlags)
        {
            CheckClaimed();
            SO.WriteLayer(directory, layerNumber, applicationNumber, companyNumber,
                layerData, writeFlags);
        }

        public int CreateLayer(Bll4.Directory directory, int applicationNumber,
            int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            CheckClaimed();
            return SO.CreateLayer(directory, applicationNumber, companyNumber,
                layerData, writeFlags);
        }

        public void DeleteLayer(Bll4.Directory directory, int layerNumber)
        {
            CheckClaimed();
            SO.DeleteLayer(directory, layerNumber);
        }

        public int ReserveLayer(Bll4.Directory directory, int fixDataBitsCount,
            int varDataBitsCount, Bll4.WriteFlags writeFlags)
        {
            CheckClaimed();
            // The bit counts and write flags are forwarded unchanged. The service object's int
            // result is returned.
            return SO.ReserveLayer(directory, fixDataBitsCount, varDataBitsCount, writeFlags);
        }

        public void CancelLayerReservation(Bll4.Directory directory, int layerNumber)
        {
            CheckClaimed();
            SO.CancelLayerReservation(directory, layerNumber);
        }

        #endregion

        #endregion

        #region Data Carrier events

        /// <summary>
        /// This event receives every continuous-read result, delivered through
        /// ReadingDevice_AsyncReadTicketFinished.
        /// </summary>
        public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;

        /// <summary>
        /// Raises the event synchronously on the caller's thread with this wrapper as sender. It is
        /// an override point for subclasses. Continuous reads do not call it and use FireAsync
        /// instead.
        /// </summary>
        protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
        {
            if (this.DataCarrierRead != null)
            {
                this.DataCarrierRead(this, args);
            }
        }

        // send the notification in a separate thread, so that the device can
        // continue to work; especially important, if the event handler has to
        // send some features to the device (e.g. IsDataCarrierPresent)  
        private void ReadingDevice_AsyncReadTicketFinished(DataCarrierReadEventArgs args)
        {
            // FireAsync is given the handler delegate, this wrapper as sender and the args. This
            // method is passed as the completion callback in StartReadTicketContinuous.
            EventsHelper.FireAsync(this.DataCarrierRead, this, args);
        }

        #endregion

        #region IDataCarrierReader2

        #region Async methods

        public System.Threading.Tasks.Task<DataCarrier> StartReadTicket(
            TicketFeedParams feedParams, DataCarrierReadParams readParams)
        {
            // Arguments are validated before CheckClaimed, so a null parameter raises
            // ArgumentNullException even on an unclaimed device.
            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            }

            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            // A missing DataCarrierRead handler is only traced, not rejected, because the result
            // is also available through the returned Task.
            if (DataCarrierRead == null)
            {
                TorvoZo.Common.Trace.Trace.Write("Co460Device.StartReadTicket() - no event handler defined!",
                    System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            }

            CheckClaimed();
            // Passes null as the completion callback. The caller gets the result only through the
            // returned Task.
            return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, null);
        }

        public System.Threading.Tasks.Task<DataCarrier> StartReadTicket(
            TicketFeedParams feedParams, DataCarrierReadParams readParams,
            System.Threading.CancellationToken cancelToken)
        {
            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            }

            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            if (DataCarrierRead == null)
            {
                TorvoZo.Common.Trace.Trace.Write("Co460Device.StartReadTicket() - no event handler defined!",
                    System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            }

            CheckClaimed();
            // Same as the first overload, but the cancellation token is passed on to the base
            // helper.
            return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, cancelToken, null);
        }

        public System.Threading.Tasks.Task<DataCarrier> StartReadTicket(
            TicketFeedParams feedParams, DataCarrierReadParams readParams,
            Action<DataCarrierReadEventArgs> finishedCallback)
        {
            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            }

            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            // A null callback is traced and then accepted.
            if (finishedCallback == null)
            {
                TorvoZo.Common.Trace.Trace.Write("Co460Device.StartReadTicket() - no finished callback specified!",
                    System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            }

            CheckClaimed();
            return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, finishedCallback);
        }

        public System.Threading.Tasks.Task<DataCarrier> StartReadTicket(
            TicketFeedParams feedParams, DataCarrierReadParams readParams,
            System.Threading.CancellationToken cancelToken, Action<DataCarrierReadEventArgs> finishedCallback)
        {
            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            }

            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }

            // Unlike the other StartReadTicket overloads, this one writes no trace when the
            // callback is missing.
            CheckClaimed();
            return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, cancelToken, finishedCallback);
        }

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

            if (DataCarrierRead == null)
            {
                TorvoZo.Common.Trace.Trace.Write("Co460Device.StartReadTicketContinuous() - no event handler defined!",
                    System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            }

            CheckClaimed();
            // Returns no Task. Continuous results reach callers only through DataCarrierRead, by
            // way of ReadingDevice_AsyncReadTicketFinished.
            StartContinuousReadTicketImpl(this, feedParams, readParams, TraceGroup,
                                          ReadingDevice_AsyncReadTicketFinished);
        }

        public void StopReadTicket()
        {
            // Runs no state check, so it can be called without a claim. It passes TraceGroup and
            // the fixed value 1000 to the base helper.
            StopReadTicketImpl(TraceGroup, 1000);
        }

        public IAsyncResult ReadTicketAsyncOperation
        {
            // Exposes the base class's ReadTicketAsyncOperationImpl unchanged.
            get { return ReadTicketAsyncOperationImpl; }
        }

        #endregion

        #endregion

        #endregion
    }

    #endregion
}
