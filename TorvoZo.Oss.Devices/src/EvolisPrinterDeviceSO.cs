/*
 * Combines an Evolis card printer with RFID reader hardware, either one KeyDetectorDuo or a pair
 * of KeyDetectorGate readers, into one device object that feeds, reads, writes, prints and ejects
 * tickets and updates reader firmware. The constructor fixes the reader layout, and most members
 * branch on which reader fields are non-null, checking the KD Duo first. Connecting opens the
 * readers before the printer. OnDeviceConnected then refreshes feeder incidents and enables
 * offline-fault tracking, and OnDeviceInitialized retracts any leftover card and, for gate
 * readers, works out which reader serves the internal antenna. A production runs as
 * InitProduction, then any of ReadTicket, SetImprint and SetDataCarrier, then Produce and
 * EndProduction; the first of these opens the printer sequence once per context, and status
 * polling is skipped while a context exists. Firmware updates go to the readers while holding the
 * printer's Synchronizer.
 */
using System;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Management;

using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Communications;

using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Only one reader layout is ever set: _theKDDuoDevice alone from the two-argument constructor,
	/// or _theSD804Device together with _theSD805Device from the three-argument one. Version
	/// strings, firmware filters and updates use the KD Duo when present and otherwise the SD804,
	/// which stands for the gate pair.
	/// </summary>
	public class EvolisPrinterDeviceSO : DeviceSO, IDataCarrierReader, ITicketPositioner, ITicketTransporter,
                                         ITicketPrinter, ITicketPrinterDevice, ITicketPrinter2, ITicketProducer2, IUpdatable
	{

        /// <summary>
        /// Trace group passed to most Trace.Write calls in this class, so printer and reader
        /// messages can be filtered together.
        /// </summary>
        private const string EvolisTraceGroup = "Evolis";

        /// <summary>
        /// Number of Connect attempts ReconnectForDownloadSD804 makes while a gate reader changes
        /// boot mode; each failed attempt is followed by a one-second pause.
        /// </summary>
        private const int ReconnectRetryDownload = 20;

        /// <summary>
        /// Non-null exactly while a production is running, from InitProduction until EndProduction;
        /// InProductionMode tests it. Every read and write goes through
        /// _productionContextSynchronizer.
        /// </summary>
        private EvolisPrinterProductionContext _productionContext;
        /// <summary>
        /// The printer; it is also the BaseDevice seen by the base class, and it supplies the
        /// Synchronizer lock that the firmware updates hold.
        /// </summary>
        private EvolisPrinter _theEvolisDevice;
        /// <summary>
        /// Set only in the single-reader layout; null when gate readers are used.
        /// </summary>
        private KeyDetectorDuo _theKDDuoDevice;
        /// <summary>
        /// First gate reader, set only in the two-reader layout; its version data and bootloader
        /// state drive the gate firmware logic.
        /// </summary>
        private KeyDetectorGate _theSD804Device;
        /// <summary>
        /// Second gate reader, paired with _theSD804Device; firmware updates are applied to it
        /// after the first one.
        /// </summary>
        private KeyDetectorGate _theSD805Device;
        /// <summary>
        /// Chip access layer built over the Bll4 devices of whichever readers exist. All presence
        /// checks, chip reads and writes, and antenna assignment pass through it, not through the
        /// reader objects directly.
        /// </summary>
        private EvolisBll4DataCarrierAccess _bll4DataCarrierAccess;
        /// <summary>
        /// Set after a connect outside download mode. While it is set, BaseDeviceIsAlive adds or
        /// removes offline faults, and it clears it at the first offline result, so later polls
        /// leave the faults unchanged until the next OnDeviceConnected. OnDeviceDisconnecting also
        /// clears it.
        /// </summary>
        private bool _handleAliveFaults;
        /// <summary>
        /// Number of cards pushed to the reject box by the last antenna detection: 0, 1 or 2. Reset
        /// on initialization and exposed through GetConnectSacrificeCardNumber.
        /// </summary>
        private int _connectSacrificeCardNumber;
        /// <summary>
        /// Lock object guarding _productionContext; it is held only for the short get, set and test
        /// operations on that field.
        /// </summary>
        private Synchronizer _productionContextSynchronizer = new Synchronizer();


        /// <summary>
        /// The parameterless constructor is private, so every instance is created with
        /// communications for both the printer and its readers.
        /// </summary>
        private EvolisPrinterDeviceSO()
        {
        } //ctor


		/// <summary>
		/// Single-reader layout: one KeyDetectorDuo supplies the only Bll4 device to the access
		/// layer.
		/// </summary>
		public EvolisPrinterDeviceSO(Communication evolisComm, Communication kdDuoComm)
		{

            this._theEvolisDevice = new EvolisPrinter(evolisComm);
            this._theKDDuoDevice  = new KeyDetectorDuo(kdDuoComm);
            // Built last because it needs the Bll4Device of the reader just created.
            this._bll4DataCarrierAccess = new EvolisBll4DataCarrierAccess(this._theKDDuoDevice.Bll4Device);
        } //ctor


		/// <summary>
		/// Two-reader layout. Both gate readers are created here, but which one reads the internal
		/// antenna is only settled later, in AssignRfidReadersToAntennas.
		/// </summary>
		public EvolisPrinterDeviceSO(Communication evolisComm, Communication sd804Comm, Communication sd805Comm)
		{

            this._theEvolisDevice = new EvolisPrinter(evolisComm);
            this._theSD804Device  = new KeyDetectorGate(sd804Comm);
            this._theSD805Device  = new KeyDetectorGate(sd805Comm);
            // Both Bll4 devices are handed over in a fixed order, SD804 first, then SD805.
            this._bll4DataCarrierAccess = new EvolisBll4DataCarrierAccess(this._theSD804Device.Bll4Device,
                                                                          this._theSD805Device.Bll4Device);
        } //ctor


        /// <summary>
        /// The base class only sees the printer; the readers are connected, polled and disposed by
        /// this class's own overrides.
        /// </summary>
        protected override BaseDevice BaseDevice
        {
            get { return this._theEvolisDevice; }
        } //BaseDevice


		/// <summary>
		/// Teardown runs only once and only for explicit disposal. It shuts the device down first
		/// and then frees the printer and the readers. base.Dispose sits in finally, so it still
		/// runs if Shutdown or a sub-device Dispose throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (!this.Disposed)
				{
					if (disposing)
					{
                        this.Shutdown();
                        this.DisposeEvolisPrinter();
                        this.DisposeRFIDReaders();
                    } //if (disposing)
                } //if (!this.Disposed)
            } //try
            finally
            {
                //
                // dispose base
                //

                base.Dispose(disposing);
            } //finally
		} //Dispose


        /// <summary>
        /// Setting the field to null makes a second call a no-op.
        /// </summary>
        private void DisposeEvolisPrinter()
        {
            if (this._theEvolisDevice != null)
            {
                this._theEvolisDevice.Dispose();
                this._theEvolisDevice = null;
            } //if (this._theEvolisDevice != null)
        } //DisposeEvolisPrinter


        /// <summary>
        /// Disposes whichever of the three readers exist and nulls each one, so this works for
        /// either layout and repeated calls do nothing.
        /// </summary>
        private void DisposeRFIDReaders()
        {
            if (this._theKDDuoDevice != null)
            {
                this._theKDDuoDevice.Dispose();
                this._theKDDuoDevice = null;
            } //if (this._theKDDuoDevice != null)
            if (this._theSD804Device != null)
            {
                this._theSD804Device.Dispose();
                this._theSD804Device = null;
            } //if (this._theSD804Device != null)
            if (this._theSD805Device != null)
            {
                this._theSD805Device.Dispose();
                this._theSD805Device = null;
            } //if (this._theSD805Device != null)
        } //DisposeRFIDReaders


		/// <summary>
		/// Only the printer's communication type is accepted; reader communications are not checked
		/// here.
		/// </summary>
		public override bool IsValidDeviceComm(Communication comm)
		{
			return (comm is EvolisCommunication);
		} //IsValidDeviceComm


		/// <summary>
		/// Produces two lines, "Evolis: &lt;printer version&gt;" and "RFID: &lt;reader
		/// version&gt;", joined with Environment.NewLine.
		/// </summary>
		protected override string CreateCompleteVersionString()
		{
            StringBuilder sb = new StringBuilder();

            sb.Append("Evolis: ");
            sb.Append(this._theEvolisDevice.CompleteVersionString);

            sb.Append(Environment.NewLine);

            sb.Append("RFID: ");
            sb.Append(this.CreateRFIDReadersVersionString());

            return sb.ToString();
        } //CreateCompleteVersionString


        /// <summary>
        /// Returns a single reader's version: the KD Duo if present, otherwise the SD804. An empty
        /// string results when neither reader exists.
        /// </summary>
        private string CreateRFIDReadersVersionString()
        {
            StringBuilder sb = new StringBuilder();

            if (this._theKDDuoDevice != null)
            {
                sb.Append(this._theKDDuoDevice.CompleteVersionString);
            } //if (this._theKDDuo != null)
            else if (this._theSD804Device != null)
            {
                sb.Append(this._theSD804Device.CompleteVersionString);
            } //if (this._theSD804Device != null)

            return sb.ToString();
        } //CreateRFIDReadersVersionString


        /// <summary>
        /// Printer entries come first, then the reader entries. DeviceId builds its string from
        /// this collection.
        /// </summary>
        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            List<SerialNumberInfo> li = new List<SerialNumberInfo>();

            li.AddRange(this._theEvolisDevice.SerialNumberInfo);
            li.AddRange(this.CreateRFIDSerialNumberInfoCollection());

            return li;
        } //CreateSerialNumberInfoCollection


        /// <summary>
        /// Unlike the version string, every reader that exists contributes here, so the gate layout
        /// yields entries for both SD804 and SD805.
        /// </summary>
        private IList<SerialNumberInfo> CreateRFIDSerialNumberInfoCollection()
        {
            List<SerialNumberInfo> v = new List<SerialNumberInfo>();

            if (this._theKDDuoDevice != null)
            {
                v.AddRange(this._theKDDuoDevice.SerialNumberInfo);
            } //if (this._theKDDuoDevice != null)
            if (this._theSD804Device != null)
            {
                v.AddRange(this._theSD804Device.SerialNumberInfo);
            } //if (this._theSD804Device != null)
            if (this._theSD805Device != null)
            {
                v.AddRange(this._theSD805Device.SerialNumberInfo);
            } //if (this._theSD805Device != null)

            return v;
        } //CreateRFIDSerialNumberInfoCollection


		/// <summary>
		/// Printer version entries first, then those of one reader, chosen as in
		/// CreateRFIDVersionInfoCollection.
		/// </summary>
		protected override IList<VersionInfo> CreateVersionInfoCollection()
		{
            List<VersionInfo> li = new List<VersionInfo>();

            li.AddRange(this._theEvolisDevice.VersionInfo);
            li.AddRange(this.CreateRFIDVersionInfoCollection());

            return li;
		} //CreateVersionInfoCollection


        /// <summary>
        /// Same KD Duo, else SD804 choice as CreateRFIDReadersVersionString; the SD805 adds no
        /// entries.
        /// </summary>
        private IList<VersionInfo> CreateRFIDVersionInfoCollection()
        {
            List<VersionInfo> li = new List<VersionInfo>();

            if (this._theKDDuoDevice != null)
            {
                li.AddRange(this._theKDDuoDevice.VersionInfo);
            } //if (this._theKDDuoDevice != null)
            else if (this._theSD804Device != null)
            {
                li.AddRange(this._theSD804Device.VersionInfo);
            } //if (this._theSD804Device != null)

            return li;
        } //CreateRFIDVersionInfoCollection


		/// <summary>
		/// Reports true without touching any hardware while a production context exists, so no
		/// status queries reach the printer or readers in the middle of a production.
		/// </summary>
		protected override bool BaseDeviceIsAlive()
		{
			bool isAlive = true;

			if (this.InProductionMode())
			{
				Trace.Write("EvolisPrinterDeviceSO.BaseDeviceIsAlive() - ignored because a ticket production is running!!!", TraceLevel.Info, EvolisTraceGroup);
			} //if (this.InProductionMode())
			else
			{
				bool evolisAlive = true;
				// The two feeder queries also act as the printer liveness probe: any exception,
				// from either query or from the incident handlers, marks the printer as not alive.
				// When they succeed, feeder warnings and faults are refreshed as a side effect.
				try
				{
					EvolisPrinter.FeederSensorResult fsRes1 = this._theEvolisDevice.GetFeederStatus(EvolisPrinter.FeederSensor.WarningSensor);
					this.HandleTicketFeederWarnings(fsRes1);
					EvolisPrinter.FeederSensorResult fsRes2 = this._theEvolisDevice.GetFeederStatus(EvolisPrinter.FeederSensor.FinishSensor);
					this.HandleTicketFeederFaults(fsRes2);
				} //try
				catch
				{
					evolisAlive = false;
				} //catch

                // The readers are probed even when the printer failed, so both offline faults can
                // be updated in one pass.
                bool kdDuoAlive = this.RFIDReadersAreAlive();

                //
                // handle faults that might occur from _isAlive values
                //
                if (this._handleAliveFaults)
                {
                    // Offline faults are raised or cleared here. After the first poll that finds
                    // something offline, the flag is cleared and later polls stop changing them
                    // until the device connects again.
                    this.HandleAliveFaults(evolisAlive, kdDuoAlive);
                    if (!evolisAlive || !kdDuoAlive)
                    {
                        this._handleAliveFaults = false;
                    } //if (!evolisAlive || !kdAlive) {
                } //if (this._handleAliveFaults)

                // True only if both sides answered; for example, printer alive and readers down
                // gives false.
                isAlive = (!evolisAlive ? false : kdDuoAlive);
			} //else of if (this.InProductionMode())

			return isAlive;
		} //BaseDeviceIsAlive


        /// <summary>
        /// The KD Duo alone decides, or else both gate readers must answer. With no complete layout
        /// the result is false, which HandleAliveFaults reports as a KeyDetector offline fault.
        /// </summary>
        private bool RFIDReadersAreAlive()
        {
            //
            // check agains kd duo and sd80x
            //
            bool kdIsAlive = false;
            if (this._theKDDuoDevice != null)
            {
                kdIsAlive = this._theKDDuoDevice.IsAlive();
            } //if (this._theKDDuo != null)
            else if ((this._theSD804Device != null) && (this._theSD805Device != null))
            {
                kdIsAlive = (this._theSD804Device.IsAlive() && this._theSD805Device.IsAlive());
            } //else if ((this._theSD804Device != null) && (this._theSD805Device != null))
            // IsAlive is called on the second gate reader only if the first one answered, because
            // && short-circuits.
            return kdIsAlive;
        } //RFIDReadersAreAlive


		/// <summary>
		/// Readers are connected before the printer, so a reader connect failure, including the
		/// missing-layout exception, stops the printer from being connected.
		/// </summary>
		protected override void BaseDeviceConnect()
		{
            Trace.Write("EvolisPrinterDeviceSO.BaseDeviceConnect() entered", TraceLevel.Verbose, EvolisTraceGroup);

            this.ConnectRFIDBaseDevices();
            this.ConnectEvolisPrinterBaseDevice();

            Trace.Write("EvolisPrinterDeviceSO.BaseDeviceConnect() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //BaseDeviceConnect


		private void ConnectEvolisPrinterBaseDevice()
		{

            this._theEvolisDevice.Connect();
        } //ConnectEvolisPrinterBaseDevice


		/// <summary>
		/// The KD Duo takes priority; the gate branch needs both readers. Any other combination
		/// throws DeviceConnectError.
		/// </summary>
		private void ConnectRFIDBaseDevices()
		{
            if (this._theKDDuoDevice != null)
            {
                //
                // connect
                //

                this._theKDDuoDevice.Connect();
            } //if (this._theKDDuo != null)
            else if ((this._theSD804Device != null) && (this._theSD805Device != null))
            {
                //
                // connect
                //

                this._theSD804Device.Connect();
                this._theSD805Device.Connect();
            } //else if ((this._theSD804Device != null) && (this._theSD805Device != null))
            else
            {
                // Reached only when neither a KD Duo nor a complete gate pair exists.
                throw new DeviceException(DeviceErrorCode.DeviceConnectError, "no valid base device(s)");
            } //else of if (this._theKDDuo != null) else if ((this._theSD804Device != null) && (this._theSD805Device != null))
        } //ConnectRFIDBaseDevices


		/// <summary>
		/// Shuts down in the reverse order of BaseDeviceConnect: printer first, then readers.
		/// </summary>
		protected override void BaseDeviceDisconnect()
		{
            Trace.Write("EvolisPrinterDeviceSO.BaseDeviceDisconnect() entered", TraceLevel.Verbose, EvolisTraceGroup);

		    this.DisconnectEvolisPrinterBaseDevice();
            this.DisconnectRFIDBaseDevices();

            Trace.Write("EvolisPrinterDeviceSO.BaseDeviceDisconnect() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //BaseDeviceDisconnect


        private void DisconnectEvolisPrinterBaseDevice()
        {
            this._theEvolisDevice.Disconnect();
        } //DisconnectEvolisPrinterBaseDevice


        /// <summary>
        /// Each reader is disconnected separately if present. A throw from one skips the ones after
        /// it.
        /// </summary>
        private void DisconnectRFIDBaseDevices()
		{
			if (this._theKDDuoDevice != null)
                this._theKDDuoDevice.Disconnect();
			if (this._theSD804Device != null)
				this._theSD804Device.Disconnect();
			if (this._theSD805Device != null)
				this._theSD805Device.Disconnect();
        } //DisconnectRFIDBaseDevices


		/// <summary>
		/// Merges printer and reader states with a fixed priority: Unknown beats Download, which
		/// beats Normal. For example, printer Normal and SD805 in Download gives Download. If no
		/// reader layout is complete, the reader state stays Unknown and the result is Unknown.
		/// </summary>
		[Obsolete("do not use any more!")]
		protected override DeviceState DetermineDeviceState()
		{
			DeviceState devState = DeviceState.Normal;

			DeviceState ticketDispenserDeviceState = this._theEvolisDevice.DeviceState;

			DeviceState kdDuoDeviceState = DeviceState.Unknown;
			if (this._theKDDuoDevice != null)
			{
				kdDuoDeviceState = this._theKDDuoDevice.DeviceState;
			} //if (this._theKDDuo != null)
			else if ((this._theSD804Device != null) && (this._theSD805Device != null))
			{
				kdDuoDeviceState = DeviceState.Normal;
				// For the gate pair, either reader being Unknown or in Download decides the
				// combined reader state, and Unknown is checked first.
				if ((this._theSD804Device.DeviceState == DeviceState.Unknown)
				    || (this._theSD805Device.DeviceState == DeviceState.Unknown))
				{
					kdDuoDeviceState = DeviceState.Unknown;
				} //if ((...))
				else if ((this._theSD804Device.DeviceState == DeviceState.Download)
				         || (this._theSD805Device.DeviceState == DeviceState.Download))
				{
					kdDuoDeviceState = DeviceState.Download;
				} //elif ((...))
			} //else if ((this._theSD804Device != null) && ...)

			if ((ticketDispenserDeviceState == DeviceState.Unknown)
			    || (kdDuoDeviceState == DeviceState.Unknown))
			{
				devState = DeviceState.Unknown;
			} //if ((...))
			else if ((ticketDispenserDeviceState == DeviceState.Download)
			         || (kdDuoDeviceState == DeviceState.Download))
			{
				devState = DeviceState.Download;
			} //elif ((...))

			return devState;
		} //DetermineDeviceState


		/// <summary>
		/// Offline-fault tracking stops before the base class starts disconnecting, so the offline
		/// results of the disconnect are not turned into faults.
		/// </summary>
		protected override void OnDeviceDisconnecting()
		{
            Trace.Write("EvolisPrinterDeviceSO.OnDeviceDisconnecting() entered", TraceLevel.Verbose, EvolisTraceGroup);

			this._handleAliveFaults = false;

			base.OnDeviceDisconnecting();

            Trace.Write("EvolisPrinterDeviceSO.OnDeviceDisconnecting() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //OnDeviceDisconnecting


		/// <summary>
		/// Runs after the base connect logic, and again after each reader firmware update. It
		/// clears all incidents, then rebuilds the feeder warnings and faults from the current
		/// sensors and enables offline-fault tracking, but only when the printer is not in download
		/// mode.
		/// </summary>
		protected override void OnDeviceConnected()
		{
            Trace.Write("EvolisPrinterDeviceSO.OnDeviceConnected() entered", TraceLevel.Verbose, EvolisTraceGroup);

			base.OnDeviceConnected();

			this.RemoveAllWarningIncidents();
			this.RemoveAllFaultingIncidents();

            if (this._theEvolisDevice.DeviceState != DeviceState.Download)
            {
                // Holding IncidentsSynchronizer across both sensor reads makes the warning and
                // fault refresh one step for other incident users; the handlers take the same lock
                // again, which Monitor allows.
                lock (this.IncidentsSynchronizer)
                {
                    EvolisPrinter.FeederSensorResult fsRes1 = this._theEvolisDevice.GetFeederStatus(EvolisPrinter.FeederSensor.WarningSensor);
                    this.HandleTicketFeederWarnings(fsRes1);
                    EvolisPrinter.FeederSensorResult fsRes2 = this._theEvolisDevice.GetFeederStatus(EvolisPrinter.FeederSensor.FinishSensor);
                    this.HandleTicketFeederFaults(fsRes2);
                } //lock (this.IncidentsSynchronizer)
                // Stays false while the printer is in download mode, so BaseDeviceIsAlive then
                // raises no offline faults.
                this._handleAliveFaults = true;
            } //if (this._theEvolisDevice.DeviceState != DeviceState.Download)

            Trace.Write("EvolisPrinterDeviceSO.OnDeviceConnected() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //OnDeviceConnected


		/// <summary>
		/// Runs on every (re)initialization. Resets the sacrifice counter, puts the printer into
		/// Feeder1 insert and automatic eject mode, retracts any leftover card, and for gate
		/// readers reruns antenna assignment, which can consume up to two cards.
		/// </summary>
		protected override void OnDeviceInitialized()
		{
            Trace.Write("EvolisPrinterDeviceSO.OnDeviceInitialized() entered", TraceLevel.Verbose, EvolisTraceGroup);

			base.OnDeviceInitialized();

            //
            // reset 'connect sacrifice card number' because it's called first when the device
            // is being connected. later on sacrificing cards (in case of moving the detector)
            // will raise the value again.
            //
            this.ResetConnectSacrificeCardNumber();

			if (this._theEvolisDevice.DeviceState != DeviceState.Download)
			{
                // Feeder1 is the default insert source; SendSequenceStart changes it per
                // production when a tray feed position is requested.
                this._theEvolisDevice.SetTicketInsertAndEjectMode(EvolisPrinter.TicketInsertMode.Feeder1, EvolisPrinter.TicketEjectMode.Automatic);
				// Retracts any card left in the printer into the reject box. DeviceExceptions,
				// including the one Eject throws when a card is still in print position, are
				// suppressed so initialization continues.
				this.DiscardTicket(TicketPosition.Retract, true);
			} //if (this._theEvolisDevice.DeviceState != DeviceState.Download)

			if ((this._theSD804Device != null) && (this._theSD805Device != null))
			{
				// Detection feeds real cards through the printer, so it is skipped while either
				// gate reader is downloading firmware.
				if ((this._theSD804Device.DeviceState != DeviceState.Download) && (this._theSD805Device.DeviceState != DeviceState.Download))
				{
                    this.AssignRfidReadersToAntennas();
				} //if ((this._theSD804Device.DeviceState != DeviceState.Download) && (this._theSD805Device.DeviceState != DeviceState.Download))
			} //if ((this._theSD804Device != null) && (this._theSD805Device != null))

            Trace.Write("EvolisPrinterDeviceSO.OnDeviceInitialized() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //OnDeviceInitialized


		/// <summary>
		/// Casts ActiveConfig to the Evolis type; a null ActiveConfig gives null, and any other
		/// config type throws InvalidCastException.
		/// </summary>
		private EvolisPrinterConfig MyActiveConfig
		{
			get
			{
				return (EvolisPrinterConfig)this.ActiveConfig;
			} //get
		} //MyActiveConfig


		/// <summary>
		/// Checks the argument and its type, then applies the config to the base class, the printer
		/// and every reader. While the printer is in download mode it returns at once, without even
		/// running the base implementation.
		/// </summary>
		protected override void ApplyConfig(DeviceConfig config)
		{
			if (config == null)
			{
				throw new ArgumentNullException("config", "config must not be a null isntance");
			} //if (config == null)
			EvolisPrinterConfig evolisConfig = config as EvolisPrinterConfig;
			if (evolisConfig == null)
			{
				throw new ArgumentException("Specified configuration must be of type EvolisPrinterConfig", "config");
			} //if (evolisConfig == null)

            //
            // do not take any action while executing a firmware download
            //
            if (this._theEvolisDevice.DeviceState == DeviceState.Download)
            {
                // Note that this early return happens after the argument checks, so an invalid
                // config still throws during a download.
                return;
            } //if (this._theEvolisDevice.DeviceState == DeviceState.Download)

            Trace.Write("EvolisPrinterDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, EvolisTraceGroup);

			//
			// base impl
			//

			base.ApplyConfig(config);

            //
            // apply to bd
            //

            this.ApplyConfigToEvolisPrinterBaseDevice(evolisConfig);
            // The printer settings are applied before the readers, so a printer error leaves the
            // reader permission tables and chip IDs unchanged.
            this.ApplyConfigToRfidBaseDevices(evolisConfig);

            Trace.Write("EvolisPrinterDeviceSO.ApplyConfig() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //ApplyConfig


        /// <summary>
        /// Works out which gate reader sees cards at the printer's internal contact station. When
        /// the access layer reports that reader IDs or COM ports differ from what it recorded, up
        /// to two cards are fed and ejected as probes; otherwise the saved assignment is reapplied.
        /// Errors are only traced, and the number of cards used is stored either way.
        /// </summary>
        private void AssignRfidReadersToAntennas()
        {
			//
			// handle 2x SD8x3 case
			//

            if (this._theSD804Device == null)
            {
                // Both gate readers are required, because detection probes each one's internal
                // antenna.
                throw new InvalidOperationException("first sd804 device must not be null");
            } //if (this._theSD804Device == null)
            if (this._theSD805Device == null)
            {
                throw new InvalidOperationException("first sd804 device must not be null");
            } //if (this._theSD805Device == null)

            Trace.Write("EvolisPrinterDevcieSO.AssignRfidReadersToAntennas() entered", TraceLevel.Verbose, EvolisTraceGroup);

            //
            // initialize number of cards that were sacrificed
            //
            int sacCardNumber = 0;
            // The presence check receives each reader's Bll4 ID and COM port, in the same
            // SD804-then-SD805 order used by the constructor. The try lets any failure end as a
            // trace while the finally still records sacCardNumber.
            try
            {
                //
                // check if the combination of rfid readers has changed
                //
                
                if (this._bll4DataCarrierAccess.RfidReadersConnectionHasChanged(
                        this._theSD804Device.Bll4Device.GetId().ToString(), this._theSD804Device.GetComPort(),
                        this._theSD805Device.Bll4Device.GetId().ToString(), this._theSD805Device.GetComPort()))
                {
                    //
                    // in this case, send up to two smart cards into the internal reading position
                    // in order to check which of the readers is the internal one
                    //

                    //
                    // first detection card
                    //

                    Bll4DeviceInfo bll4DeviceForInternalReading = this.DetectBll4DeviceForInternalReading(
                        EvolisPrinter.FeedTicketType.Feeder1);
                    // The card counts as used as soon as detection ran, whether or not a reader
                    // was found, because DetectBll4DeviceForInternalReading always sends it to the
                    // reject box.
                    sacCardNumber++;

                    // Feeder2 is tried only when the Feeder1 card was seen by neither reader, for
                    // example because Feeder1 was empty; the count then becomes 2.
                    if (bll4DeviceForInternalReading == null)
                    {
                        //
                        // second detection card
                        //

                        bll4DeviceForInternalReading = this.DetectBll4DeviceForInternalReading(
                            EvolisPrinter.FeedTicketType.Feeder2);
                        sacCardNumber++;
                    } //if (bll4DeviceForInternalReading == null)

                    //
                    // save config
                    //
                    if (bll4DeviceForInternalReading != null)
                    {
                        // Saved only when a reader was found. If both probes fail, no new
                        // assignment is stored and the counter still reads 2.
                        this._bll4DataCarrierAccess.SetRfidReaderInternalAntenna(bll4DeviceForInternalReading);
                    } //if (bll4DeviceForInternalReading != null)
                } //if (RFIDReadersConnectionChanged(this._theSD804Device, this._theSD805Device))
                else
                {
                    //
                    // nothing has changed, apply the same antenna assignments as before
                    //

                    this._bll4DataCarrierAccess.ApplySavedRfidReaderAntennaAssignment();
                } //else of if (RFIDReadersConnectionChanged(this._theSD804Device, this._theSD805Device))
            } //try
            catch (Exception ex)
            {
                // Detection and assignment failures are logged and not rethrown, so initialization
                // of the device goes on without an antenna assignment.
                Trace.Write("EvolisPrinterDevcieSO.AssignRfidReadersToAntennas() failed - " + ex.Message,
                    TraceLevel.Error, EvolisTraceGroup);
            } //catch (Exception ex)
            finally
            {
                //
                // save the number of smart cards that were sacrificed
                //
                this.SetConnectSacrificeCardNumber(sacCardNumber);
            } //finally

            Trace.Write("EvolisPrinterDevcieSO.AssignRfidReadersToAntennas() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //AssignRfidReadersToAntennas


        /// <summary>
        /// Feeds one card from the given tray to the smart card contact station, asks each gate
        /// reader whether its internal antenna sees a chip, and then always ejects the card to the
        /// reject box. Returns the first reader that saw the card, or null when neither did.
        /// </summary>
        private Bll4DeviceInfo DetectBll4DeviceForInternalReading(EvolisPrinter.FeedTicketType feedPosition)
        {
            //
            // checks
            //

            if ((feedPosition != EvolisPrinter.FeedTicketType.Feeder1) && (feedPosition != EvolisPrinter.FeedTicketType.Feeder2))
            {
                // Only the two physical trays are allowed, because the probe card must come from a
                // known feeder.
                throw new ArgumentException("feedPosition");
            } //if

            //
            // initialize
            //
            
            Bll4DeviceInfo bll4DeviceForInternalReading = null;

            //
			// feed smart card from the feeder into the internal
			// smart card contact station
			//

            try
            {
                // Feed failures such as an empty tray are swallowed; the presence checks below
                // still run and the card is still ejected.
                this._theEvolisDevice.FeedTicket(feedPosition);
                this._theEvolisDevice.FeedToSmartCardContactStation();
            } //try
            catch
            {
            } //catch

            //
			// sd804
			//

            bool sd804InternalIsDataCarrierPresent = false;
            try
            {
                // Reader errors count as "no card", so one faulty reader cannot stop the other
                // from being tested.
                sd804InternalIsDataCarrierPresent = this._theSD804Device.Bll4Device.IsDataCarrierPresent(Bll4.ReadUnit.InternalAntenna);
            } //try
            catch
            {
            } //catch

			//
			// sd805
			//

            bool sd805InternalIsDataCarrierPresent = false;
            try
            {
                // The SD805 is always queried as well, even when the SD804 already saw the card.
                sd805InternalIsDataCarrierPresent = this._theSD805Device.Bll4Device.IsDataCarrierPresent(Bll4.ReadUnit.InternalAntenna);
            } //try
            catch
            {
            } //catch

			//
			// eject
            //

            this._theEvolisDevice.EjectTicketToRejectBox();

			//
			// handling
			//

            if (sd804InternalIsDataCarrierPresent)
            {
                // If both readers report the card, the SD804 wins because it is tested first.
                bll4DeviceForInternalReading = new Bll4DeviceInfo();
                bll4DeviceForInternalReading.Bll4Device = this._theSD804Device.Bll4Device;
                bll4DeviceForInternalReading.ComPort    = this._theSD804Device.GetComPort();
                bll4DeviceForInternalReading.Antenna    = Bll4.ReadUnit.InternalAntenna;
            } //if (sd804InternalIsDataCarrierPresent)
            else if (sd805InternalIsDataCarrierPresent)
            {
                bll4DeviceForInternalReading = new Bll4DeviceInfo();
                bll4DeviceForInternalReading.Bll4Device = this._theSD805Device.Bll4Device;
                bll4DeviceForInternalReading.ComPort    = this._theSD805Device.GetComPort();
                bll4DeviceForInternalReading.Antenna    = Bll4.ReadUnit.InternalAntenna;
            } //if (sd805InternalIsDataCarrierPresent)

            // Null means the probe card was seen by neither internal antenna.
            return bll4DeviceForInternalReading;
        } //DetectBll4DeviceForInternalReading


		/// <summary>
		/// Forces a monochrome black ribbon, resets black contrast and luminosity, then sets
		/// contrast from the configured intensity; for example, 120 % gives 12. On Quantum printers
		/// the smart card offset is then replaced with a fixed value.
		/// </summary>
		private void ApplyConfigToEvolisPrinterBaseDevice(EvolisPrinterConfig evolisPrinterConfig)
		{

            this._theEvolisDevice.SetRibbonType(EvolisPrinter.RibbonType.MonochromeBlack);
            this._theEvolisDevice.ResetPrintContrast(EvolisPrinter.PrintColor.Black);
            this._theEvolisDevice.ResetPrintLuminosity(EvolisPrinter.PrintColor.Black);
            int printContrast = EvolisPrinterDeviceSO.GetEvolisPrintContrast(evolisPrinterConfig.PrintIntensityPercent);
            this._theEvolisDevice.SetPrintContrast(EvolisPrinter.PrintColor.Black, printContrast);

            // The current offset is read and traced first, so the log shows the value before any
            // Quantum override.
            int smartCardOffsetPosition = this._theEvolisDevice.GetSmartCardOffsetPosition();
            Trace.Write("EvolisPrinterDeviceSO.ApplyConfig() - 'smart card offset position' is "
                + smartCardOffsetPosition.ToString(), TraceLevel.Verbose, EvolisTraceGroup);

            if (this._theEvolisDevice.EvolisType == EvolisPrinter.EvolisPrinterType.Quantum)
            {
                // Fixed offset written only for the Quantum printer type; other types keep
                // whatever offset the printer already has.
                int quantumSmartCardOffsetPosition = 1500;
                this._theEvolisDevice.SetSmartCardOffsetPosition(quantumSmartCardOffsetPosition);
                Trace.Write("EvolisPrinterDeviceSO.ApplyConfig() - 'smart card offset position' changed to "
                    + quantumSmartCardOffsetPosition.ToString(), TraceLevel.Verbose, EvolisTraceGroup);
            } //if (this._theEvolisDevice.EvolisType == EvolisPrinter.EvolisPrinterType.Quantum)
		} //ApplyConfigToEvolisPrinterBaseDevice


        /// <summary>
        /// For each reader that exists, either logs that it is in boot kernel mode or pushes the
        /// configured permission table and chip ID collection to its Bll4 device. Readers in boot
        /// mode are skipped because their application firmware is not running.
        /// </summary>
        private void ApplyConfigToRfidBaseDevices(EvolisPrinterConfig evolisPrinterConfig)
        {

            if (this._theKDDuoDevice != null)
            {
                if (this._theKDDuoDevice.BootKernel)
                {
                    Trace.Write("EvolisPrinterDeviceSO.ApplyConfig() - kd duo is in boot kernel mode!", TraceLevel.Warning, EvolisTraceGroup);
                } //if (this._theKDDuo.BootKernel)
                else
                {
                    // The reader's serial number goes along with the permission table; the chip ID
                    // collection is then synchronized separately.
                    DeviceHelper.CheckAndUpdatePermissionTable(evolisPrinterConfig, this._theKDDuoDevice.Bll4Device,
                        this._theKDDuoDevice.SerialNumber, EvolisTraceGroup);
                    DeviceHelper.CheckAndUpdateChipIdCollection(evolisPrinterConfig, this._theKDDuoDevice.Bll4Device, EvolisTraceGroup);
                } //else of if (this._theKDDuo.BootKernel)
            } //if (this._theKDDuo != null)

            if (this._theSD804Device != null)
            {
                if (this._theSD804Device.BootKernel)
                {
                    Trace.Write("EvolisPrinterDeviceSO.ApplyConfig() - kd gate is in boot kernel mode!", TraceLevel.Warning, EvolisTraceGroup);
                } //if (this._theSD804Device.BootKernel)
                else
                {
                    DeviceHelper.CheckAndUpdatePermissionTable(evolisPrinterConfig, this._theSD804Device.Bll4Device,
                        this._theSD804Device.SerialNumber, EvolisTraceGroup);
                    DeviceHelper.CheckAndUpdateChipIdCollection(evolisPrinterConfig, this._theSD804Device.Bll4Device, EvolisTraceGroup);
                } //else of if (this._theSD804Device.BootKernel)
            } //if (this._theSD804Device != null)

            if (this._theSD805Device != null)
            {
                if (this._theSD805Device.BootKernel)
                {
                    Trace.Write("EvolisPrinterDeviceSO.ApplyConfig() - sd805 is in boot kernel mode!", TraceLevel.Warning, EvolisTraceGroup);
                } //if (this._theSD805Device.BootKernel)
                else
                {
                    DeviceHelper.CheckAndUpdatePermissionTable(evolisPrinterConfig, this._theSD805Device.Bll4Device,
                        this._theSD805Device.SerialNumber, EvolisTraceGroup);
                    DeviceHelper.CheckAndUpdateChipIdCollection(evolisPrinterConfig, this._theSD805Device.Bll4Device, EvolisTraceGroup);
                } //else of if (this._theSD805Device.BootKernel)
            } //if (this._theSD805Device != null)
        } //ApplyConfigToRfidBaseDevices


		/// <summary>
		/// Returns an empty capability set when the printer is not alive or is downloading
		/// firmware. Callers such as ReadDataCarrier and InitProduction read TicketFeedPositions
		/// from these capabilities.
		/// </summary>
		protected override DeviceCapabilities CreateDeviceCapabilities()
		{
            Trace.Write("EvolisPrinterDeviceSO.CreateDeviceCapabilities() entered", TraceLevel.Verbose, EvolisTraceGroup);

			DeviceCapabilities devCaps = new DeviceCapabilities();

			if (this._theEvolisDevice.IsAlive() && (this._theEvolisDevice.DeviceState != DeviceState.Download))
			{
                //
				// ticket functionality
                //

                devCaps.AddDeviceFunctionality(DeviceFunction.ReadTicket,    TicketMediaType.Keyticket);
				// Registers the read and produce functions for the ticket media types this device
				// handles.
				devCaps.AddDeviceFunctionality(DeviceFunction.ReadTicket,    TicketMediaType.Keyticket);
				devCaps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keycard);
				devCaps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keyticket);
				devCaps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keyticket);

                //
                // common device caps
                //

                devCaps.Equipment  = (DeviceEquipment.KeycardReader | DeviceEquipment.SwatchReader | DeviceEquipment.PrintHead | DeviceEquipment.Tray);
                // Two trays, matching the Feeder1 and Feeder2 feed types of the printer.
                devCaps.TrayEquipment = (TrayEquipment.Tray1 | TrayEquipment.Tray2);
                devCaps.TrayCount = 2;

                // The feed positions that ReadDataCarrier(feedParams, ...), InitProduction and
                // ReadTicket accept; Internal is not in this list, and the latter two allow it
                // separately.
                List<TicketPosition> feedCaps = new List<TicketPosition>();
                feedCaps.Add(TicketPosition.Tray1);
                feedCaps.Add(TicketPosition.Tray2);
                feedCaps.Add(TicketPosition.Manual);
                feedCaps.Add(TicketPosition.External);
                devCaps.TicketFeedPositions = feedCaps;

                // Only FrontTray and Retract are advertised, while Eject also accepts Manual,
                // which it treats like FrontTray.
                List<TicketPosition> ejectCaps = new List<TicketPosition>();
                ejectCaps.Add(TicketPosition.FrontTray);
                ejectCaps.Add(TicketPosition.Retract);
                devCaps.TicketEjectPositions = ejectCaps;

                devCaps.PaperType = PaperType.Single;

                //
				// printer capabilities
                //

				devCaps.PrintingCaps = this.CreateTicketPrinterCapabilities();
			} //if (this._theEvolisDevice.IsAlive())

            Trace.Write("EvolisPrinterDeviceSO.CreateDeviceCapabilities() finished", TraceLevel.Verbose, EvolisTraceGroup);
            return devCaps;
		} //CreateDeviceCapabilities


		/// <summary>
		/// Geometry and resolution come straight from the printer; GetEvolisBarcodeBlock uses the
		/// resolutions and offsets to turn millimetres into dots.
		/// </summary>
		private TicketPrinterCapabilities CreateTicketPrinterCapabilities()
		{
			TicketPrinterCapabilities printCaps = new TicketPrinterCapabilities();

			printCaps.BitsPerPixel = this._theEvolisDevice.BitsPerPixel;
			printCaps.Width = this._theEvolisDevice.Width;
			printCaps.Height = this._theEvolisDevice.Height;
			printCaps.HorizontalResolution = this._theEvolisDevice.HorizontalResolution;
			printCaps.VerticalResolution = this._theEvolisDevice.VerticalResolution;
			printCaps.HorizontalOffset = this._theEvolisDevice.PhysicalOffset.X;
			printCaps.VerticalOffset = this._theEvolisDevice.PhysicalOffset.Y;
			// The advertised 50 to 150 intensity range maps through GetEvolisPrintContrast to
			// printer contrasts 5 to 15.
			printCaps.ValidPrintIntensities = new Range<float>(50f, 150f);
			printCaps.ValidEraseIntensities = new Range<float>(50f, 150f);

            return printCaps;
        } //CreateTicketPrinterCapabilities


        /// <summary>
        /// Picks the narrow-module width and the wide-to-narrow ratio for the printer's barcode
        /// ratio and passes them with the character count to the shared I2of5 width formula. R12
        /// uses ratio 2, R13 uses 3 and R25 uses 2.5 on a base module twice as wide;
        /// ratioMultiplier scales the module. GetEvolisBarcodeBlock treats the result as
        /// millimetres.
        /// </summary>
        internal static float CalculateI2Of5BarcodeWidth(int length, EvolisPrinter.BarcodeRatio barcodeRatio, int ratioMultiplier)
        {
            float barcodeWidth = 0f;

            switch (barcodeRatio)
            {
                case EvolisPrinter.BarcodeRatio.R12:
                    barcodeWidth = DataCarrierHelper.CalculateI2Of5BarcodeWidth(length, 0.08466666f * ratioMultiplier, 2f);
                    break;
                case EvolisPrinter.BarcodeRatio.R13:
                    barcodeWidth = DataCarrierHelper.CalculateI2Of5BarcodeWidth(length, 0.08466666f * ratioMultiplier, 3f);
                    break;
                case EvolisPrinter.BarcodeRatio.R25:
                    barcodeWidth = DataCarrierHelper.CalculateI2Of5BarcodeWidth(length, 0.16933332f * ratioMultiplier, 2.5f);
                    break;
                // Any other ratio value throws, so adding a ratio to the printer enum needs a case
                // here.
                default:
                    throw new InvalidOperationException("EvolisPrinter.BarcodeRatio not supported!");
            } //switch (barcodeRatio)

            return barcodeWidth;
        } //CalculateI2Of5BarcodeWidth


        /// <summary>
        /// Builds the printer barcode command for a barcode layer. The ratio is always R12 with
        /// multiplier 3, and the width comes from the data length. With no position, a fixed
        /// default placement is used; with a position, the card's millimetre coordinates are
        /// aligned, turned into printer dots, rotated and shifted by the physical offset. Returns
        /// null for an Unknown print direction.
        /// </summary>
        internal static EvolisBarcodeBlock GetEvolisBarcodeBlock(byte[] barcodeData, BarcodePosition barcodePos, TicketPrinterCapabilities caps)
        {
            //
            // checks
            //

            if (barcodeData == null)
            {
                throw new ArgumentNullException("barcodeData");
            } //if (barcodeData == null)
            // Empty data is rejected, because the width calculation and the ASCII payload both
            // need at least one character.
            if (barcodeData.Length == 0)
            {
                throw new ArgumentException("barcodeData");
            } //if (barcodeData.Length == 0)
            if (caps == null)
            {
                throw new ArgumentNullException("caps");
            } //if (caps == null)

            EvolisBarcodeBlock barcodeBlock = null;

            EvolisPrinter.BarcodeRatio ratio = EvolisPrinter.BarcodeRatio.R12;
            int ratioMultiplier = 3;
            // Width in millimetres, used below both to centre the default block and to apply
            // Center and Far alignment.
            float barcodeWidth = EvolisPrinterDeviceSO.CalculateI2Of5BarcodeWidth(barcodeData.Length, ratio, ratioMultiplier);

            if (barcodePos == null)
            {
                //
                // default position
                //

                float barcodeWidthDots = barcodeWidth * caps.VerticalResolution / 25.4f;
                float posX = 140f;
                // Default placement centres the barcode around a fixed Y: the width converted to
                // dots is halved and subtracted. For example, a width of 30 mm at a vertical
                // resolution of 300 gives 354.3 dots, so posY = 324 - 177.2 = 146.8, rounded to
                // 147.
                float posY = 324f - barcodeWidthDots / 2f;
                // The default height is already a dot count and is rounded to a whole number when
                // stored.
                float height = 118.11024f;

                barcodeBlock = new EvolisBarcodeBlock();
                // The raw bytes are sent as ASCII text; GetData must therefore contain barcode
                // characters, not binary values.
                barcodeBlock.Data = Encoding.ASCII.GetString(barcodeData);
                barcodeBlock.Position.X = (int)Math.Round((double)posX, 0);
                barcodeBlock.Position.Y = (int)Math.Round((double)posY, 0);
                barcodeBlock.Direction = EvolisPrinter.Rotation.Rot90;
                barcodeBlock.Ratio = ratio;
                barcodeBlock.RatioMultiplier = ratioMultiplier;
                barcodeBlock.Height = (int)Math.Round((double)height, 0);
            } //if (barcodePos == null)
            else if (barcodePos.PrintDirection != BarcodeDirection.Unknown)
            {
                // Explicit placement; x, y, Width and Height of the position are in millimetres on
                // the card.
                float x = barcodePos.X;
                float y = barcodePos.Y;

                //
                // alignment
                //

                if (barcodePos.Alignment != StringAlignment.Near)
                {
                    // Alignment moves the origin along the print direction by the unused length
                    // Width - barcodeWidth: half of it for Center, all of it for Far, and nothing
                    // for Near. For example, Width 40 mm with a 30 mm barcode printed LeftToRight
                    // and centred gives x += 5.
                    if (barcodePos.Alignment == StringAlignment.Center)
                    {
                        if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
                            x += (barcodePos.Width - barcodeWidth) / 2f;
                        else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
                            x -= (barcodePos.Width - barcodeWidth) / 2f;
                        else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                            y += (barcodePos.Width - barcodeWidth) / 2f;
                        else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                            y -= (barcodePos.Width - barcodeWidth) / 2f;
                    } //if (barcodePos.Alignment == StringAlignment.Center)
                    else if (barcodePos.Alignment == StringAlignment.Far)
                    {
                        if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
                            x += barcodePos.Width - barcodeWidth;
                        else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
                            x -= barcodePos.Width - barcodeWidth;
                        else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                            y += barcodePos.Width - barcodeWidth;
                        else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                            y -= barcodePos.Width - barcodeWidth;
                    } //else if (barcodePos.Alignment == StringAlignment.Far)
                } //if (barcodePos.Alignment != StringAlignment.Near)

                //
                // convert to dots
                //

                float heightDots = barcodePos.Height * caps.VerticalResolution / 25.4f;
                // Millimetres become dots by multiplying by the resolution and dividing by 25.4
                // millimetres per inch. The axes swap: printer X counts down from a fixed card
                // constant minus the card's y, and printer Y follows the card's x.
                float posX = (86.0213f - y) * caps.HorizontalResolution / 25.4f;
                float posY = x * caps.VerticalResolution / 25.4f;

                // Each direction chooses the printer rotation and then moves the origin by the bar
                // height in dots along one axis, so the block starts where the card position says.
                // LeftToRight and RightToLeft shift X; TopToBottom and BottomToTop shift Y.
                EvolisPrinter.Rotation rotation = EvolisPrinter.Rotation.Rot90;
                if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
                {
                    rotation = EvolisPrinter.Rotation.Rot90;
                    posX -= heightDots;
                }
                else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
                {
                    rotation = EvolisPrinter.Rotation.Rot270;
                    posX += heightDots;
                }
                else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                {
                    rotation = EvolisPrinter.Rotation.Rot180;
                    posY -= heightDots;
                }
                else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                {
                    rotation = EvolisPrinter.Rotation.Rot0;
                    posY += heightDots;
                }

                //
                // physical offset
                //

                posX -= (int)((float)caps.VerticalOffset * caps.VerticalResolution / 25.4f);
                // The vertical physical offset was just taken off printer X at VerticalResolution,
                // and the horizontal offset is added to printer Y at HorizontalResolution. Each is
                // truncated to whole dots first; for example, 1.5 mm at 300 gives 17.7 dots,
                // applied as 17.
                posY += (int)((float)caps.HorizontalOffset * caps.HorizontalResolution / 25.4f);

                barcodeBlock = new EvolisBarcodeBlock();
                // Position and height are rounded to the nearest dot; the ratio settings match
                // those used for the width calculation above.
                barcodeBlock.Data = Encoding.ASCII.GetString(barcodeData);
                barcodeBlock.Position.X = (int)Math.Round((double)posX, 0);
                barcodeBlock.Position.Y = (int)Math.Round((double)posY, 0);
                barcodeBlock.Height = (int)Math.Round((double)heightDots, 0);
                barcodeBlock.Ratio = ratio;
                barcodeBlock.RatioMultiplier = ratioMultiplier;
                barcodeBlock.Direction = rotation;
            } //else if (barcodePos.PrintDirection != BarcodeDirection.None)

            // Null when the direction is Unknown; SendBarcodeLayer then queues nothing.
            return barcodeBlock;
        } //GetEvolisBarcodeBlock


        /// <summary>
        /// Maps an intensity percentage to the printer's contrast scale by scaling to tenths and
        /// truncating: 100 % gives 10, 150 % gives 15, and 55 % gives 5.5, which truncates to 5.
        /// </summary>
        internal static int GetEvolisPrintContrast(float printIntensityPercent)
        {
            int printContrast = (int)(10f * (printIntensityPercent / 100f));
            return printContrast;
        } //GetEvolisPrintContrast


        /// <summary>
        /// Manual maps to Manual and Tray1/Tray2 to Feeder1/Feeder2. Every other position, External
        /// and Internal included, falls back to Automatic, which AutoScan3 does not treat as a tray
        /// to feed from.
        /// </summary>
        internal static EvolisPrinter.FeedTicketType GetEvolisTicketPosition(TicketPosition ticketPosition)
        {
            EvolisPrinter.FeedTicketType feedType = EvolisPrinter.FeedTicketType.Automatic;

            if (ticketPosition == TicketPosition.Manual)
            {
                feedType = EvolisPrinter.FeedTicketType.Manual;
            }
            else if (ticketPosition == TicketPosition.Tray1)
            {
                feedType = EvolisPrinter.FeedTicketType.Feeder1;
            }
            else if (ticketPosition == TicketPosition.Tray2)
            {
                feedType = EvolisPrinter.FeedTicketType.Feeder2;
            }

            return feedType;
        } //GetEvolisTicketPosition


        /// <summary>
        /// Only the two trays get an insert mode; everything else, Manual included, maps to
        /// Automatic. SendSequenceStart calls this only for tray positions.
        /// </summary>
        internal static EvolisPrinter.TicketInsertMode GetEvolisTicketInsertMode(TicketPosition ticketPosition)
        {
            EvolisPrinter.TicketInsertMode insertMode = EvolisPrinter.TicketInsertMode.Automatic;

            if (ticketPosition == TicketPosition.Tray1)
            {
                insertMode = EvolisPrinter.TicketInsertMode.Feeder1;
            }
            else if (ticketPosition == TicketPosition.Tray2)
            {
                insertMode = EvolisPrinter.TicketInsertMode.Feeder2;
            }

            return insertMode;
        } //GetEvolisTicketInsertMode


        /// <summary>
        /// ORs the flags of all requested positions into one Bll4 read unit. For example,
        /// [BarcodeScanner, InternalAntenna] gives Barcode | InternalAntenna. Positions carrying
        /// none of the three flags add nothing, so the result can be None.
        /// </summary>
        private static Bll4.ReadUnit GetBll4ReadUnit(DataCarrierReadWritePosition[] positions)
        {
            // A null or empty array is rejected because the result would mean "read nowhere".
            if (positions == null)
            {
                throw new ArgumentNullException("positions", "read/write position instance must not be a null instance!");
            } //if (positions == null)
            if (positions.Length == 0)
            {
                throw new ArgumentException("list of read/write positions must not be an empty list!", "positions");
            } //if (positions.Length == 0)

            Bll4.ReadUnit readUnit = Bll4.ReadUnit.None;
            foreach (DataCarrierReadWritePosition position in positions)
            {
                if ((position & DataCarrierReadWritePosition.BarcodeScanner) != 0)
                {
                    readUnit |= Bll4.ReadUnit.Barcode;
                }
                if ((position & DataCarrierReadWritePosition.InternalAntenna) != 0)
                {
                    readUnit |= Bll4.ReadUnit.InternalAntenna;
                }
                if ((position & DataCarrierReadWritePosition.ExternalAntenna) != 0)
                {
                    readUnit |= Bll4.ReadUnit.ExternalAntenna;
                }
            } //foreach (DataCarrierReadWritePosition position in positions)

            return readUnit;
        } //GetBll4ReadUnit


        /// <summary>
        /// Polls for a card without feeding from a tray, testing the external antenna, then the
        /// internal antenna, then the barcode position. A card on the external antenna is returned
        /// at once. With the internal or barcode unit requested and no card in print position, it
        /// gives up immediately instead of waiting; it only keeps polling every 33 ms while nothing
        /// but an absent external card remains to wait for.
        /// </summary>
        private Bll4.ReadUnit AutoScan3(Bll4.ReadUnit readUnit, int timeout)
        {
            Bll4.ReadUnit readResult = Bll4.ReadUnit.None;

			DateTime startTime = DateTime.Now;

            do
            {
                //
                // first check external antenna tickets
                //

                if (((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
                    && (this._bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna)))
                {
                    // Only a chip actually on the external antenna counts; otherwise the else-if
                    // chain goes on to the internal and barcode checks.
                    readResult = Bll4.ReadUnit.ExternalAntenna;
                    break;
                } //if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)

                //
                // then check the internal antenna
                //

                else if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0)
                {
                    // A card already at the internal contact station is reported without moving
                    // anything.
                    if (this._bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.Internal))
                    {
                        readResult = Bll4.ReadUnit.Internal;
                        break;
                    } //if (this._bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.Internal))

					// No card in print position ends the scan with None straight away, even if the
					// timeout has not passed.
					if (!this._theEvolisDevice.IsTicketInPrintPosition())
					{
						break;
					}

                    //
                    // automatic internal read is not enabled. try to move smart card to read position
                    // and see if something is there...
                    //

                    this._theEvolisDevice.FeedToSmartCardContactStation();

                    //
                    // delay some time so that the ticket can properly be readed
                    //

                    Thread.Sleep(150);

                    // Reported as Internal without checking presence again: the card has just been
                    // moved to the contact station, and the following read decides whether a chip
                    // is really there.
                    readResult = Bll4.ReadUnit.Internal;
                    break;
                } //else if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0)

                else if ((readUnit & Bll4.ReadUnit.Barcode) != 0)
                {
                	// The barcode unit is chosen only with a card in print position. No scanning
                	// happens here; the caller decides what a barcode read means.
                	if (!this._theEvolisDevice.IsTicketInPrintPosition())
                		break;
                    readResult = Bll4.ReadUnit.Barcode;
                    break;
                } //else if ((readUnit & Bll4.ReadUnit.Barcode) != 0)
                else
                {
                    // Reached when only an external antenna is requested and empty, or when
                    // readUnit is None; waits 33 ms before polling again.
                    Thread.Sleep(33);
                } //else of if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)

            } while (!TimeHelper.IsTimeExpired(startTime, timeout));

            // None means nothing was found before the timeout or a required card was missing from
            // print position.
            return readResult;
        } //AutoScan3


        /// <summary>
        /// Like the other AutoScan3, but it may pull a card from Feeder1 or Feeder2. The three
        /// checks are independent ifs rather than an else-if chain, and there is a 33 ms pause
        /// after each pass. A requested external antenna is always checked first; internal reading
        /// takes a card from print position before feeding a new one.
        /// </summary>
        private Bll4.ReadUnit AutoScan3(EvolisPrinter.FeedTicketType feedPos, Bll4.ReadUnit readUnit, int timeout)
        {
            Bll4.ReadUnit readResult = Bll4.ReadUnit.None;

			DateTime startTime = DateTime.Now;

            do
            {
                //
                // first check external antenna tickets
                //

                if (((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
                    && (this._bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna)))
                {
                    readResult = Bll4.ReadUnit.ExternalAntenna;
                    break;
                } //if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)

                //
                // then check the internal antenna
                //

                if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0)
                {
                    //
                    // first check internal antenna
                    //
                    if (this._bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.Internal))
                    {
                        // A card already at the contact station is used as is.
                        readResult = Bll4.ReadUnit.Internal;
                        break;
                    } //if (this._bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.Internal))

                    //
                    // check if something is in print position and could be feeded to smart card antenna
                    //

                    if (this._theEvolisDevice.IsTicketInPrintPosition())
                    {
                        //
                        // automatic internal read is not enabled. try to move smart card to read position
                        // and see if something is there...
                        //
                        this._theEvolisDevice.FeedToSmartCardContactStation();

                        //
                        // delay some time so that the ticket can properly be readed
                        //

                        Thread.Sleep(150);

                        // A card in print position is moved to the contact station and given 150
                        // ms before the read; the result is then assumed to be Internal.
                        readResult = Bll4.ReadUnit.Internal;
                        break;
                    } //if (this._theEvolisDevice.IsTicketInPrintPosition())
                    
                    //
                    // check if something is in a feeder that should be feeded to smart card antenna
                    //
                    else if ((feedPos == EvolisPrinter.FeedTicketType.Feeder1)
                             || (feedPos == EvolisPrinter.FeedTicketType.Feeder2))
                    {
                        //
                        // automatic internal read is not enabled. try to move smart card to read position
                        // and see if something is there...
                        //
                        this._theEvolisDevice.FeedTicket(feedPos);
                        // Reached only when nothing is in print position and a tray was given: a
                        // new card is fed from that tray and moved on to the contact station. Feed
                        // errors, such as an empty tray, propagate to the caller.
                        this._theEvolisDevice.FeedToSmartCardContactStation();

                        //
                        // delay some time so that the ticket can properly be readed
                        //

                        Thread.Sleep(150);

                        readResult = Bll4.ReadUnit.Internal;
                        break;
                    } //if ((feedPos == EvolisPrinter.FeedTicketType.Feeder1) || (feedPos == EvolisPrinter.FeedTicketType.Feeder2))
                } //if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0)

                // Reached only when the internal branch did not end the scan, that is, when
                // internal reading was not requested, or when no card was in print position and no
                // tray was given.
                if ((readUnit & Bll4.ReadUnit.Barcode) != 0)
                {
                    if (this._theEvolisDevice.IsTicketInPrintPosition())
                    {
                        readResult = Bll4.ReadUnit.Barcode;
                        break;
                    } //if (this._theEvolisDevice.IsTicketInPrintPosition())
                    else if ((feedPos == EvolisPrinter.FeedTicketType.Feeder1)
                             || (feedPos == EvolisPrinter.FeedTicketType.Feeder2))
                    {
                        // The barcode route leaves the fed card in print position and does not
                        // move it to the contact station.
                        this._theEvolisDevice.FeedTicket(feedPos);
                        readResult = Bll4.ReadUnit.Barcode;
                        break;
                    } //if ((feedPos == EvolisPrinter.FeedTicketType.Feeder1) || (feedPos == EvolisPrinter.FeedTicketType.Feeder2))
                } //if ((readUnit & Bll4.ReadUnit.Barcode) != 0)

                // The pause is skipped whenever a branch above ends the loop, so it only paces
                // repeated polling.
                Thread.Sleep(33);

            } while (!TimeHelper.IsTimeExpired(startTime, timeout));

            return readResult;
        } //AutoScan3


		/// <summary>
		/// Keyticket is read on the internal antenna; any other media type gets an empty array.
		/// </summary>
		public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
		{
			DataCarrierReadWritePosition[] result = new DataCarrierReadWritePosition[0];
			switch (ticketMediaType)
			{
				case TicketMediaType.Keyticket:
					result = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.InternalAntenna };
					break;
			} //switch

			return result;

		} //DetermineSingleReadPosition



		/// <summary>
		/// Reads a card without feeding from a tray. It scans for a card using the positions in
		/// readParams, reads the chip either serial-number-only or in full, and optionally ejects
		/// to the front tray. Bll4 reader errors become DataCarrierReadError; DeviceExceptions from
		/// the scan or an empty read pass through unchanged.
		/// </summary>
		public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
		{
			//
			// checks
			//

			if (readParams == null)
			{
				throw new ArgumentNullException("readParams");
			}
			// A zero technology is rejected up front, because the full read builds its technology
			// flags from it.
			if (readParams.Technology == 0)
			{
				throw new ArgumentException("The read technology in the readParams must not be 0!", "readParams");
			}
            if ((readParams.ReadPositions == null) || (readParams.ReadPositions.Length == 0))
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "antenna must be defined");
            }

            Trace.Write("EvolisPrinterDeviceSO.ReadDataCarrier() entered", TraceLevel.Verbose, EvolisTraceGroup);

			//
			// read
			//

			DataCarrierReadResult readResult = new DataCarrierReadResult();

            // Declared outside the try so the catch can tell whether the card was inside the
            // printer when the reader failed.
            Bll4.ReadUnit finalUnit = Bll4.ReadUnit.None;
			try
			{
				//
				// convert
				//

                Bll4.ReadUnit readUnit = EvolisPrinterDeviceSO.GetBll4ReadUnit(readParams.ReadPositions);

				//
                // try to detect data carrier (extenal or in printer)
				//

                finalUnit = this.AutoScan3(readUnit, timeout);
                if (finalUnit == Bll4.ReadUnit.None)
                {
                    // This DeviceException is not a Bll4DeviceException, so the catch below lets
                    // it through unchanged.
                    throw new DeviceException(DeviceErrorCode.NoTicket);
                } //if (!found)

                //
                // read now
                //

                DataCarrier dataCarrier = null;

                int retriesOnError = readParams.RetriesOnError;

                // Serial-number-only reads need just the secure flags and the ISO 14443A UID
                // option; full reads also build technology and read flags from readParams.
                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                {
                    Bll4.SecureFlags secureFlags =  Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                    bool iso14443AUidStandard = readParams.Iso14443AUidStandard;
                    dataCarrier = this._bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly(
                        finalUnit, secureFlags, iso14443AUidStandard, retriesOnError);
                } //if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                else
                {
                    Bll4.Technology technology =  Bll4DataCarrierAccess.CreateBll4TechnologyFlags(readParams.Technology);
                    Bll4.ReadFlags  flags =  Bll4DataCarrierAccess.CreateBll4ReadFlags(readParams);
                    Bll4.SecureFlags secureFlags =  Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                    dataCarrier = this._bll4DataCarrierAccess.ReadDataCarrierStandard(technology, finalUnit, flags, secureFlags, retriesOnError);
                } //else of if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)

                if (dataCarrier == null)
                {
                    throw new DeviceException(DeviceErrorCode.NoDataCarrierRead);
                } //if (dataCarrier == null)
                // The result is filled in only after a successful read, so a thrown read leaves no
                // partial result behind.
                readResult.AssignDataCarrier(dataCarrier);

                if (readParams.Eject)
                {
                    // Ejects to the default front tray; eject errors are not caught here and reach
                    // the caller as TicketEjectError.
                    this.Eject();
                } //if (readParams.Eject)
			} //try
			catch (Bll4DeviceException ex)
			{
                // For a card inside the printer, a plain FeedTicket is sent after the reader error
                // and its own failure is ignored; cards on the external antenna are left alone.
                if ((finalUnit & Bll4.ReadUnit.ExternalAntenna) == 0)
                {
                    try
                    {
                        this._theEvolisDevice.FeedTicket();
                    } //try
                    catch
                    {
                    } //catch
                } //if ((finalUnit & Bll4.ReadUnit.ExternalAntenna) == 0)
				// The Bll4 cause is kept as the inner exception.
				throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
			} //catch (Bll4DeviceException ex)

            Trace.Write("EvolisPrinterDeviceSO.ReadDataCarrier() finished", TraceLevel.Verbose, EvolisTraceGroup);

            return readResult;
		} //ReadDataCarrier


        /// <summary>
        /// Feeding variant: the requested feed position must be one of the capability positions
        /// (Tray1, Tray2, Manual or External). AutoScan3 may then feed from a tray. Printer errors
        /// map to DeviceOutOfPaper or DataCarrierReadError, and the feeder sensors are always
        /// refreshed afterwards.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams,
            int timeout)
        {
            //
            // checks
            //

            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            } //if (feedParams == null)
            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            } //if (readParams == null)
            if (readParams.Technology == 0)
            {
                throw new ArgumentException("The read technology in the readParams must not be 0!", "readParams");
            } //if (readParams.Technology == 0)
            // Internal is not an advertised feed position, so it is rejected here. Capabilities
            // come from CreateDeviceCapabilities, which fills the list only when the printer was
            // alive outside download mode.
            if (!this.Capabilities.TicketFeedPositions.Contains(feedParams.FeedPosition))
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "invalid feed position");
            } //if (!this.Capabilities.TicketFeedPositions.Contains(feedParams.FeedPosition))
            if ((readParams.ReadPositions == null) || (readParams.ReadPositions.Length == 0))
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "antenna must be defined");
            } //if ((readParams.ReadPositions == null) || ...)

            Trace.Write("EvolisPrinterDeviceSO.ReadDataCarrier() entered", TraceLevel.Verbose, EvolisTraceGroup);

            //
            // read
            //

            DataCarrierReadResult readResult = new DataCarrierReadResult();

            Bll4.ReadUnit finalUnit = Bll4.ReadUnit.None;
            // Manual maps to the Manual feed type and External to Automatic, so only Tray1 and
            // Tray2 let AutoScan3 feed a card.
            try
            {
                //
                // feed ticket...
                //

                EvolisPrinter.FeedTicketType feedPosition = EvolisPrinterDeviceSO.GetEvolisTicketPosition(feedParams.FeedPosition);

                //
                // convert
                //

                Bll4.ReadUnit readUnit = EvolisPrinterDeviceSO.GetBll4ReadUnit(readParams.ReadPositions);

                //
                // try to detect data carrier (extenal or in printer)
                //

                finalUnit = this.AutoScan3(feedPosition, readUnit, timeout);
                if (finalUnit == Bll4.ReadUnit.None)
                {
                    throw new DeviceException(DeviceErrorCode.NoTicket);
                } //if (!found)

                //
                // read now
                //

                DataCarrier dataCarrier = null;

                int retriesOnError = readParams.RetriesOnError;

                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                {
                    Bll4.SecureFlags secureFlags =  Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                    bool iso14443AUidStandard = readParams.Iso14443AUidStandard;
                    dataCarrier = this._bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly(
                        finalUnit, secureFlags, iso14443AUidStandard, retriesOnError);
                } //if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                else
                {
                    Bll4.Technology technology =  Bll4DataCarrierAccess.CreateBll4TechnologyFlags(readParams.Technology);
                    Bll4.ReadFlags   flags =  Bll4DataCarrierAccess.CreateBll4ReadFlags(readParams);
                    Bll4.SecureFlags secureFlags =  Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                    dataCarrier = this._bll4DataCarrierAccess.ReadDataCarrierStandard(technology, finalUnit, flags, secureFlags, retriesOnError);
                } //else of if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)

                if (dataCarrier == null)
                {
                    throw new DeviceException(DeviceErrorCode.NoDataCarrierRead);
                } //if (dataCarrier == null)
                readResult.AssignDataCarrier(dataCarrier);

                if (readParams.Eject)
                {
                    this.Eject();
                } //if (readParams.Eject)
            } //try
            catch (Bll4DeviceException ex)
            {
                // Same recovery as the non-feeding overload: for a card inside the printer,
                // FeedTicket is sent with its errors ignored before wrapping.
                if ((finalUnit & Bll4.ReadUnit.ExternalAntenna) == 0)
                {
                    try
                    {
                        this._theEvolisDevice.FeedTicket();
                    } //try
                    catch
                    {
                    } //catch
                } //if ((finalUnit & Bll4.ReadUnit.ExternalAntenna) == 0)
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
            } //catch (Bll4DeviceException ex)
            catch (EvolisPrinterException ex)
            {
                // An empty feeder or a card jam is reported as DeviceOutOfPaper, so callers can
                // treat both as a supply problem; every other printer error becomes
                // DataCarrierReadError.
                if ((ex.EvolisPrinterError == EvolisPrinterError.FEEDER_EMPTY)
                    || (ex.EvolisPrinterError == EvolisPrinterError.CARD_JAM))
                {
                    throw new DeviceException(DeviceErrorCode.DeviceOutOfPaper, ex);
                } //if (...)
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
            } //catch (EvolisPrinterException ex)
            finally
            {
                //
                // check feeder states... especially 'Feeder 1 empty' /
                // 'Feeder 2 empty' is important!!!
                //

                if (this._theEvolisDevice.IsAlive())
                {
                    //
                    // feeder warnings
                    //

                    try
                    {
                        // The finally runs on success and failure alike, so a feed that just
                        // emptied a tray still raises Tray1Empty or Tray2Empty. Each query's
                        // errors are swallowed so they cannot replace the exception already in
                        // flight.
                        EvolisPrinter.FeederSensorResult fsRes1 = this._theEvolisDevice.GetFeederStatus(EvolisPrinter.FeederSensor.WarningSensor);
                        this.HandleTicketFeederWarnings(fsRes1);
                    } //try
                    catch
                    {
                    } //catch

                    //
                    // feeder faults
                    //

                    try
                    {
                        EvolisPrinter.FeederSensorResult fsRes2 = this._theEvolisDevice.GetFeederStatus(EvolisPrinter.FeederSensor.FinishSensor);
                        this.HandleTicketFeederFaults(fsRes2);
                    } //try
                    catch
                    {
                    } //catch
                } //if (this._theEvolisDevice.IsAlive())
            } //finally

            Trace.Write("EvolisPrinterDeviceSO.ReadDataCarrier() finished", TraceLevel.Verbose, EvolisTraceGroup);

            return readResult;
        } //ReadDataCarrier


        /// <summary>
        /// Converts a single position to a Bll4 read unit using KeyDetectorDuoDeviceSO's conversion
        /// rather than this class's, then asks the access layer directly, with no printer movement.
        /// </summary>
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            bool isPresent = false;

            Bll4.ReadUnit bll4AntennaPos = KeyDetectorDuoDeviceSO.GetBll4ReadUnit(
                new DataCarrierReadWritePosition[1] { antenna });
            isPresent = this._bll4DataCarrierAccess.IsDataCarrierPresent(bll4AntennaPos);

            return isPresent;
        } //IsDataCarrierPresent


		public void ClearPrintBuffer()
		{
			// Clears all colour buffers, while the print paths below only ever use the black
			// layer.
			this._theEvolisDevice.ClearBitmap(EvolisPrinter.PrintColor.All);
		} //ClearPrintBuffer


		public void UpdatePrintBuffer(Bitmap imprint)
		{

			// Dithering and rotation work on the caller's Bitmap object; no copy is made here, and
			// the same object then becomes the black print buffer.
			DeviceHelper.DitherBitmap(imprint, EvolisTraceGroup);
			DeviceHelper.RotateImage(imprint);
			this._theEvolisDevice.SetPrintBuffer(EvolisPrinter.PrintColor.Black, imprint);
		} //UpdatePrintBuffer


		/// <summary>
		/// Prints whatever is already in the print buffer; when requested, the card is then ejected
		/// to the front and Ejected is set in the result.
		/// </summary>
		public TicketPrintResult PrintTicket(TicketPrintParams printParams)
		{
            TicketPrintResult printResult = new TicketPrintResult();

			this.PrintTicketImpl(printParams);

			if (printParams.Eject)
			{
				// A failed front eject propagates as an EvolisPrinterException, because this path
				// does not go through Eject().
				this._theEvolisDevice.EjectTicketToFront();
				printResult.Ejected = true;
			}

			return printResult;
		} //PrintTicket


        /// <summary>
        /// Temporarily overrides the black contrast for one print and restores the previous value
        /// in finally, even if printing fails. For example, a config of 100 % (10) with
        /// PrintIntensity 130 prints at 13 and then returns to 10.
        /// </summary>
        private void PrintTicketImpl(TicketPrintParams printParams)
		{
			//
			// check update intensity
			//
            int oldPrintContrast = this._theEvolisDevice.GetPrintContrast(EvolisPrinter.PrintColor.Black);
			try
			{
				float printIntensityPercent = this.MyActiveConfig.PrintIntensityPercent;
				// A non-null per-print intensity overrides the configured one.
				if ((printParams.PrintIntensity != null))
				{
					printIntensityPercent = (float)printParams.PrintIntensity;
				} //if ((printParams.PrintIntensity != null))

				int printContrast = EvolisPrinterDeviceSO.GetEvolisPrintContrast(printIntensityPercent);
				this._theEvolisDevice.SetPrintContrast(EvolisPrinter.PrintColor.Black, printContrast);

				//
				// print ticket
				//
				this._theEvolisDevice.PrintLayer(EvolisPrinter.PrintColor.Black);
			} //try
			finally
			{
				this._theEvolisDevice.SetPrintContrast(EvolisPrinter.PrintColor.Black, oldPrintContrast);
			} //finally
		} //PrintTicketImpl


		/// <summary>
		/// Used by Eject() and Eject(TicketEjectParams), and by ReadDataCarrier when
		/// readParams.Eject is set.
		/// </summary>
		public TicketPosition DefaultEjectPosition
		{
            get { return TicketPosition.FrontTray; }
        } //DefaultEjectPosition


		/// <summary>
		/// A new array is returned on every call, so callers cannot change the device's list.
		/// </summary>
		public TicketPosition[] AvailablePositions
		{
			get
			{
				return new TicketPosition[] { TicketPosition.FrontTray, TicketPosition.Manual, TicketPosition.Internal, TicketPosition.External, TicketPosition.Tray1, TicketPosition.Tray2 };
			}
		}


		public TicketPosition[] SupportedTicketPositions
		{
			// These three are exactly the sources Transport accepts.
			get { return new TicketPosition[] { TicketPosition.Internal, TicketPosition.Tray1, TicketPosition.Tray2 }; }
		} //SupportedTicketPositions


		/// <summary>
		/// Feeds one card from Tray1 or Tray2, then refreshes the feeder warnings and faults, so a
		/// tray that has just gone low or empty shows up at once. Printer errors from the feed
		/// propagate unwrapped.
		/// </summary>
		public void Feed(TicketPosition source)
		{
	        Trace.Write("EvolisPrinterDeviceSO.Feed() entered", TraceLevel.Verbose, EvolisTraceGroup);

            switch (source)
            {
                case TicketPosition.Tray1:
                    this._theEvolisDevice.FeedTicket(EvolisPrinter.FeedTicketType.Feeder1);
                    break;
                case TicketPosition.Tray2:
                    this._theEvolisDevice.FeedTicket(EvolisPrinter.FeedTicketType.Feeder2);
                    break;
                default:
                    // Manual, External and Internal are rejected; only the two physical trays can
                    // be fed from.
                    throw new DeviceException(DeviceErrorCode.MessageInvalidParameter,
                                String.Format(CultureInfo.InvariantCulture, "Feed ticket: invalid source {0} ", source));
            } //switch

		    EvolisPrinter.FeederSensorResult fsRes1 = this._theEvolisDevice.GetFeederStatus(EvolisPrinter.FeederSensor.WarningSensor);
		    this.HandleTicketFeederWarnings(fsRes1);
		    EvolisPrinter.FeederSensorResult fsRes2 = this._theEvolisDevice.GetFeederStatus(EvolisPrinter.FeederSensor.FinishSensor);
		    this.HandleTicketFeederFaults(fsRes2);

	        Trace.Write("EvolisPrinterDeviceSO.Feed() finished", TraceLevel.Verbose, EvolisTraceGroup);
		} //Feed


		/// <summary>
		/// Turns the warning sensor bits into Feeder1Low and Feeder2Low warnings. A set bit adds
		/// the warning once and raises WarningAppeared; a clear bit removes it and raises
		/// WarningDisappeared. Repeating the same sensor result therefore raises no events.
		/// Contains and Remove rely on DeviceWarning equality for a fresh instance with the same
		/// code.
		/// </summary>
		private void HandleTicketFeederWarnings(EvolisPrinter.FeederSensorResult result)
		{
			// Shares IncidentsSynchronizer with the fault handlers and OnDeviceConnected, so the
			// warning list and its events change in one step.
			lock (this.IncidentsSynchronizer)
			{
				//
				// feeder 1
				//
				if ((result & EvolisPrinter.FeederSensorResult.Feeder1) != 0)
				{
					DeviceWarning warning = new DeviceWarning(DeviceWarningCode.Feeder1Low);
					if (!this.Warnings.Contains(warning))
					{
						this.Warnings.Add(warning);
						this.OnWarningAppeared(new IncidentEventArgs<DeviceWarning>(warning));
					} //if (this.Warnings.Contains(warning))
				} //if ((result & EvolisPrinter.FeederSensorResult.Feeder1) != 0)
				else
				{
					// A new instance with the same code is used only to find and remove the
					// existing entry.
					DeviceWarning warning = new DeviceWarning(DeviceWarningCode.Feeder1Low);
					if (this.Warnings.Contains(warning))
					{
						this.Warnings.Remove(warning);
						this.OnWarningDisappeared(new IncidentEventArgs<DeviceWarning>(warning));
					} //if (this.Warnings.Contains(warning))
				} //else of if ((result & EvolisPrinter.FeederSensorResult.Feeder1) != 0)

				//
				// feeder 2
				//
				if ((result & EvolisPrinter.FeederSensorResult.Feeder2) != 0)
				{
					DeviceWarning warning = new DeviceWarning(DeviceWarningCode.Feeder2Low);
					if (!this.Warnings.Contains(warning))
					{
						this.Warnings.Add(warning);
						this.OnWarningAppeared(new IncidentEventArgs<DeviceWarning>(warning));
					} //if (this.Warnings.Contains(warning))
				} //if ((result & EvolisPrinter.FeederSensorResult.Feeder2) != 0)
				else
				{
					DeviceWarning warning = new DeviceWarning(DeviceWarningCode.Feeder2Low);
					if (this.Warnings.Contains(warning))
					{
						this.Warnings.Remove(warning);
						this.OnWarningDisappeared(new IncidentEventArgs<DeviceWarning>(warning));
					} //if (this.Warnings.Contains(warning))
				} //else of if ((result & EvolisPrinter.FeederSensorResult.Feeder2) != 0)
			} //lock (this.IncidentsSynchronizer)
		} //HandleTicketFeederWarnings


		/// <summary>
		/// Same add-once and remove-once pattern as the warnings, but driven by the finish sensor
		/// and producing Tray1Empty and Tray2Empty faults. IsTicketInPosition reads the same bits
		/// the same way, with a set bit meaning the tray is empty.
		/// </summary>
		private void HandleTicketFeederFaults(EvolisPrinter.FeederSensorResult result)
		{
			lock (this.IncidentsSynchronizer)
			{
				//
				// feeder 1
				//
				if ((result & EvolisPrinter.FeederSensorResult.Feeder1) != 0)
				{
					DeviceFault fault = new DeviceFault(DeviceFaultCode.Tray1Empty);
					if (!this.Faults.Contains(fault))
					{
						this.Faults.Add(fault);
						this.OnFaultAppeared(new IncidentEventArgs<DeviceFault>(fault));
					} //if (this.Faults.Contains(fault))
				} //if ((result & EvolisPrinter.FeederSensorResult.Feeder1) != 0)
				else
				{
					DeviceFault fault = new DeviceFault(DeviceFaultCode.Tray1Empty);
					if (this.Faults.Contains(fault))
					{
						this.Faults.Remove(fault);
						this.OnFaultDisappeared(new IncidentEventArgs<DeviceFault>(fault));
					} //if (this.Faults.Contains(fault))
				} //else of if ((result & EvolisPrinter.FeederSensorResult.Feeder1) != 0)

				//
				// feeder 2
				//
				if ((result & EvolisPrinter.FeederSensorResult.Feeder2) != 0)
				{
					DeviceFault fault = new DeviceFault(DeviceFaultCode.Tray2Empty);
					if (!this.Faults.Contains(fault))
					{
						this.Faults.Add(fault);
						this.OnFaultAppeared(new IncidentEventArgs<DeviceFault>(fault));
					} //if (this.Faults.Contains(fault))
				} //if ((result & EvolisPrinter.FeederSensorResult.Feeder2) != 0)
				else
				{
					DeviceFault fault = new DeviceFault(DeviceFaultCode.Tray2Empty);
					if (this.Faults.Contains(fault))
					{
						this.Faults.Remove(fault);
						this.OnFaultDisappeared(new IncidentEventArgs<DeviceFault>(fault));
					} //if (this.Faults.Contains(fault))
				} //else of if ((result & EvolisPrinter.FeederSensorResult.Feeder2) != 0)
			} //lock (this.IncidentsSynchronizer)
		} //HandleTicketFeederFaults


		/// <summary>
		/// Keeps one Offline fault per sub-device, Printer and KeyDetector, in step with the
		/// liveness results, raising an event only when a fault is added or removed. In the gate
		/// layout both readers share the single KeyDetector fault.
		/// </summary>
		private void HandleAliveFaults(bool evolisIsAlive, bool kdDuoIsAlive)
		{
			lock (this.IncidentsSynchronizer)
			{
				//
				// evolis
				//

				if (evolisIsAlive)
				{
					DeviceFault faultTmp = new DeviceFault(DeviceFaultCode.Offline, SubDeviceCode.Printer);
					if (this.Faults.Contains(faultTmp))
					{
						this.Faults.Remove(faultTmp);
						this.OnFaultDisappeared(new IncidentEventArgs<DeviceFault>(faultTmp));
					} //if (this.Faults.Contains(faultTmp))
				} //if (evolisIsAlive)
				else
				{
					DeviceFault faultTmp = new DeviceFault(DeviceFaultCode.Offline, SubDeviceCode.Printer);
					if (!this.Faults.Contains(faultTmp))
					{
						this.Faults.Add(faultTmp);
						this.OnFaultAppeared(new IncidentEventArgs<DeviceFault>(faultTmp));
					} //if (this.Faults.Contains(faultTmp))
				} //if (evolisIsAlive) else of

				//
				// kd duo
				//

                if (kdDuoIsAlive)
                {
                    DeviceFault faultTmp = new DeviceFault(DeviceFaultCode.Offline, SubDeviceCode.KeyDetector);
                    if (this.Faults.Contains(faultTmp))
                    {
                        this.Faults.Remove(faultTmp);
                        this.OnFaultDisappeared(new IncidentEventArgs<DeviceFault>(faultTmp));
                    } //if (this.Faults.Contains(faultTmp))
                } //if (kdDuoIsAlive)
                else
                {
                    DeviceFault faultTmp = new DeviceFault(DeviceFaultCode.Offline, SubDeviceCode.KeyDetector);
                    if (!this.Faults.Contains(faultTmp))
                    {
                        this.Faults.Add(faultTmp);
                        this.OnFaultAppeared(new IncidentEventArgs<DeviceFault>(faultTmp));
                    } //if (this.Faults.Contains(faultTmp))
                } //if (kdDuoIsAlive) else of
			} //lock (this.IncidentsSynchronizer)
		} //HandleAliveFaults


		public void Feed(TicketPosition source, int timeout)
		{
			// Delegates to Feed(source), so only Tray1 and Tray2 are accepted.
			this.Feed(source);
		} //Feed


		/// <summary>
		/// Delegates to Feed with the requested position, so only tray positions are accepted.
		/// </summary>
		public void Feed(TicketFeedParams feedParams)
		{
			this.Feed(feedParams.FeedPosition);
		} //Feed


		/// <summary>
		/// Ejects to DefaultEjectPosition, which is the front tray.
		/// </summary>
		public void Eject()
		{
			this.Eject(this.DefaultEjectPosition);
		} //Eject


		/// <summary>
		/// Sends the card to the front (Manual or FrontTray) or to the reject box (Retract), and
		/// afterwards checks that no card remains in print position. Printer errors and a card
		/// still present both become TicketEjectError.
		/// </summary>
		public void Eject(TicketPosition destination)
		{
	        Trace.Write("EvolisPrinterDeviceSO.Eject() entered", TraceLevel.Verbose, EvolisTraceGroup);

			try
			{
				switch (destination)
				{
					case TicketPosition.Manual:
					case TicketPosition.FrontTray:
						this._theEvolisDevice.EjectTicketToFront();
						break;
					case TicketPosition.Retract:
						this._theEvolisDevice.EjectTicketToRejectBox();
						break;
					// This DeviceException is not an EvolisPrinterException, so it escapes the
					// catch below as DeviceError rather than TicketEjectError.
					default:
						throw new DeviceException(DeviceErrorCode.DeviceError, String.Format(CultureInfo.InvariantCulture, "Transport ticket: invalid destination {0} ", destination));
				} //switch (destination)
			} //try
			catch (EvolisPrinterException ex)
			{
				throw new DeviceException(DeviceErrorCode.TicketEjectError, ex);
			} //catch (EvolisPrinterException ex)

			//
			// check result
			//
			if (this._theEvolisDevice.IsTicketInPrintPosition())
			{
				// A card still in print position after the command, for example a card that did
				// not leave the printer, is treated as a failed eject.
				throw new DeviceException(DeviceErrorCode.TicketEjectError);
			}

	        Trace.Write("EvolisPrinterDeviceSO.Eject() finished", TraceLevel.Verbose, EvolisTraceGroup);
		} //Eject


		/// <summary>
		/// Always ejects to the default front tray, whatever ejectParams contains.
		/// </summary>
		public void Eject(TicketEjectParams ejectParams)
		{
			this.Eject(this.DefaultEjectPosition);
		} //Eject



		/// <summary>
		/// For the trays, the finish sensor bit set means the tray is empty, so a clear bit means a
		/// card is there. Internal is true if a card is in print position or on the internal
		/// antenna. Every other position reports false.
		/// </summary>
		public bool IsTicketInPosition(TicketPosition position)
		{
			bool isInPosition = false;
			switch (position)
			{
				case TicketPosition.Tray1:
					EvolisPrinter.FeederSensorResult result1 = this._theEvolisDevice.GetFeederStatus(EvolisPrinter.FeederSensor.FinishSensor);
					isInPosition = (result1 & EvolisPrinter.FeederSensorResult.Feeder1) == 0;
					break;

				case TicketPosition.Tray2:
					EvolisPrinter.FeederSensorResult result2 = this._theEvolisDevice.GetFeederStatus(EvolisPrinter.FeederSensor.FinishSensor);
					isInPosition = (result2 & EvolisPrinter.FeederSensorResult.Feeder2) == 0;
					break;

                case TicketPosition.Internal:
                    //
                    // check printing position, then internal antenna
                    //
                    bool dataCarrierPresent = this._theEvolisDevice.IsTicketInPrintPosition();
                    // The antenna is asked only when no card is in print position, because ||
                    // short-circuits.
                    isInPosition = dataCarrierPresent ||
                        this._bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.InternalAntenna);
                    break;
				default:
					isInPosition = false;
					break;
			} //switch (position)
			return isInPosition;
		} //IsTicketInPosition


		/// <summary>
		/// Only DeviceExceptions can be suppressed, in which case the result is false; printer or
		/// reader exceptions of other types always propagate.
		/// </summary>
		public bool IsTicketInPosition(TicketPosition position, bool suppressException)
		{
			bool isInPosition = false;
			try
			{
				isInPosition = this.IsTicketInPosition(position);
			} //try
			catch (DeviceException)
			{
				if (!suppressException)
				{
					throw;
				} //if
			} //catch

			return isInPosition;
		} //IsTicketInPosition


        /// <summary>
        /// Returns true at the first position that holds a card; an empty list gives false.
        /// Suppression applies to each position separately.
        /// </summary>
        public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
        {
            bool isInPosition = false;
            foreach (TicketPosition position in positionList)
            {
                isInPosition = this.IsTicketInPosition(position, suppressException);
                if (isInPosition)
                {
                    break;
                }
            } //foreach (TicketPosition position in positionList)
            return isInPosition;
        } //IsTicketInPosition


        /// <summary>
        /// Thin wrapper used by SendSequenceStart.
        /// </summary>
        private bool IsTicketInPrintPosition()
        {
            return this._theEvolisDevice.IsTicketInPrintPosition();
        } //IsTicketInPrintPosition



		public void Transport(TicketPosition source, TicketPosition destination)
		{
			this.Transport(source, destination, TransportOptions.None);
		} //Transport


		/// <summary>
		/// Validates the source against Tray1, Tray2 and Internal; Internal is the only
		/// destination. Tray to Internal feeds the card, Internal to Internal returns without doing
		/// anything, and every other combination throws.
		/// </summary>
		public void Transport(TicketPosition source, TicketPosition destination, TransportOptions options)
		{
			Trace.Write("EvolisPrinterDeviceSO.Transport() entered", TraceLevel.Verbose, EvolisTraceGroup);

			switch (source)
			{
				case TicketPosition.Tray1:
					break;
				case TicketPosition.Tray2:
					break;
				case TicketPosition.Internal:
					break;
				default:
					throw new DeviceException(DeviceErrorCode.MessageInvalidParameter, String.Format(CultureInfo.InvariantCulture, "Transport ticket: invalid source {0} ", source));
			} //switch source

			switch (destination)
			{
				case TicketPosition.Internal:
					if (source == TicketPosition.Internal)
					{
						return;
					}
					// Feed also refreshes the feeder warnings and faults.
					this.Feed(source);
					break;
				default:
					throw new DeviceException(DeviceErrorCode.DeviceError, String.Format(CultureInfo.InvariantCulture, "Transport ticket: invalid destination {0} ", destination));
			} //switch (destination)

			Trace.Write("EvolisPrinterDeviceSO.Transport() entered", TraceLevel.Verbose, EvolisTraceGroup);
		} //Transport



		/// <summary>
		/// Returns the printer part of the current capabilities, the same object SendBarcodeLayer
		/// uses for its millimetre-to-dot conversion.
		/// </summary>
		public TicketPrinterCapabilities TicketPrinterCapabilities
		{
			get { return this.Capabilities.PrintingCaps; }
		} //TicketPrinterCapabilities


		/// <summary>
		/// Dithers and rotates the caller's bitmap, sets the black contrast from params or config,
		/// optionally clears the black layer, then either wraps the buffer in a print sequence when
		/// ejecting or prints the layer directly. The contrast set here stays in effect after the
		/// call, whereas PrintTicketImpl restores it.
		/// </summary>
		public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
		{
			DeviceHelper.DitherBitmap(imprint, EvolisTraceGroup);
			DeviceHelper.RotateImage(imprint);

			//
			// check update intensity
			//
			float printIntensityPercent = this.MyActiveConfig.PrintIntensityPercent;
			if ((printParams.PrintIntensity != null))
			{
				printIntensityPercent = (float)printParams.PrintIntensity;
			} //if ((printParams.PrintIntensity != null))

			int printContrast = EvolisPrinterDeviceSO.GetEvolisPrintContrast(printIntensityPercent);
			this._theEvolisDevice.SetPrintContrast(EvolisPrinter.PrintColor.Black, printContrast);

			//
			// clear to write ?
			//
			if ((printParams.PrintAction & TicketPrintAction.ClearPrintBuffer) != 0)
			{
				// Only the black layer is cleared, and only when the action flag requests it.
				this._theEvolisDevice.ClearBitmap(EvolisPrinter.PrintColor.Black);
			}

			//
			// set, update & print bitmap
			//
			if (printParams.Eject)
			{
				// When ejecting, the bitmap is loaded between SequenceStart and SequenceEnd;
				// SendSequenceEnd uses SequenceEnd in the same way for productions that eject.
				this._theEvolisDevice.SequenceStart();
				this._theEvolisDevice.SetPrintBuffer(EvolisPrinter.PrintColor.Black, imprint);
				this._theEvolisDevice.SequenceEnd();
			} 
			else
			{
				// Without eject, the layer is printed directly and the card stays in the printer.
				this._theEvolisDevice.SetPrintBuffer(EvolisPrinter.PrintColor.Black, imprint);
				this._theEvolisDevice.PrintLayer(EvolisPrinter.PrintColor.Black);
			}
		} //PrintTicket


		public void PrintTestCard(TicketTestCardParams printParams)
		{
			throw new NotSupportedException();
		} //PrintTestCard


        /// <summary>
        /// Called first in OnDeviceInitialized, before any detection cards can be used.
        /// </summary>
        protected void ResetConnectSacrificeCardNumber()
        {
            Trace.Write("EvolisPrinterDevcieSO.ResetConnectSacrificeCardNumber() entered", TraceLevel.Verbose, EvolisTraceGroup);

            this._connectSacrificeCardNumber = 0;
        } //ResetConnectSacrificeCardNumber


        /// <summary>
        /// Overwrites the count rather than adding to it, so it always reflects the last antenna
        /// detection.
        /// </summary>
        protected void SetConnectSacrificeCardNumber(int cardNumber)
        {
            Trace.Write("EvolisPrinterDevcieSO.SetConnectSacrificeCardNumber() entered - number of cards that were sacrificed is "
                + cardNumber.ToString(), TraceLevel.Verbose, EvolisTraceGroup);

            this._connectSacrificeCardNumber = cardNumber;
        } //SetConnectSacrificeCardNumber


        /// <summary>
        /// Returns 0 unless the last initialization ran card-based antenna detection.
        /// </summary>
        public int GetConnectSacrificeCardNumber()
        {
            Trace.Write("EvolisPrinterDevcieSO.GetConnectSacrificeCardNumber() entered - number of cards that were sacrificed is "
                + this._connectSacrificeCardNumber.ToString(), TraceLevel.Verbose, EvolisTraceGroup);

            return this._connectSacrificeCardNumber;
        } //GetConnectSacrificeCardNumber


        /// <summary>
        /// Passes straight through to the printer; ApplyConfig overwrites this offset on Quantum
        /// printers each time a config is applied.
        /// </summary>
        public int GetSmartCardReaderOffset()
        {
            return this._theEvolisDevice.GetSmartCardOffsetPosition();
        } //GetSmartCardReaderOffset

        /// <summary>
        /// The value set here lasts only until ApplyConfig next runs on a Quantum printer.
        /// </summary>
        public void SetSmartCardReaderOffset(int offset)
        {
            this._theEvolisDevice.SetSmartCardOffsetPosition(offset);
        } //SetSmartCardReaderOffset

        /// <summary>
        /// Raw sensor read with no incident handling, unlike the internal feeder refreshes.
        /// </summary>
        public EvolisPrinter.FeederSensorResult GetFeederStatus(EvolisPrinter.FeederSensor sensor)
        {
            return this._theEvolisDevice.GetFeederStatus(sensor);
        } //GetFeederStatus


		/// <summary>
		/// Sends the card to the reject box; DeviceExceptions propagate.
		/// </summary>
		public void DiscardTicket()
		{
			this.Eject(TicketPosition.Retract);
		} //DiscardTicket


		/// <summary>
		/// Suppresses only DeviceExceptions, which is all Eject throws itself, so
		/// EvolisPrinterExceptions arrive here already wrapped.
		/// </summary>
		public void DiscardTicket(bool suppressExc)
		{
			try
			{
				this.Eject(TicketPosition.Retract);
			} //try
			catch (DeviceException)
			{
				if (!suppressExc)
				{
					throw;
				} //if (!suppressExc)
			} //catch (DeviceException)
		} //DiscardTicket


		/// <summary>
		/// Any destination Eject accepts is allowed.
		/// </summary>
		public void DiscardTicket(TicketPosition destination)
		{
			this.Eject(destination);
		} //DiscardTicket


        /// <summary>
        /// Like DiscardTicket(bool), but with a caller-chosen destination.
        /// </summary>
        public void DiscardTicket(TicketPosition destination, bool suppressExc)
        {
            try
            {
                this.Eject(destination);
            } //try
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    throw;
                } //if (!suppressExc)
            } //catch (DeviceException)
        } //DiscardTicket


        #region - production context -

        /// <summary>
        /// Replaces the current context under the lock. InitProduction checks beforehand that no
        /// production is active, so this normally stores into an empty slot.
        /// </summary>
        private void AssignNewProductionContext(EvolisPrinterProductionContext productionContext)
        {
            if (productionContext == null)
            {
                throw new ArgumentNullException("productionContext");
            } //if (productionContext == null)

            lock (this._productionContextSynchronizer)
            {
                if (this._productionContext != null)
                {
                    this._productionContext = null;
                } //if (this._productionContext != null)
                this._productionContext = productionContext;
            } //lock (this._productionContextSynchronizer)
        } //AssignNewProductionContext


        /// <summary>
        /// Leaves the field null, which InProductionMode and the production methods read as "no
        /// production".
        /// </summary>
        private void ClearProductionContext()
        {
            lock (this._productionContextSynchronizer)
            {
                if (this._productionContext != null)
                {
                    this._productionContext = null;
                } //if (this._productionContext != null)
            } //lock (this._productionContextSynchronizer)
        } //ClearProductionContext


        /// <summary>
        /// Each call takes the lock on its own; the production methods follow it with a separate
        /// GetProductionContext call.
        /// </summary>
        private bool InProductionMode()
        {
            lock (this._productionContextSynchronizer)
            {
                return (this._productionContext != null);
            } //lock (this._productionContextSynchronizer)
        } //InProductionMode


        /// <summary>
        /// May return null; Produce checks for that itself, while ReadTicket, SetImprint and
        /// SetDataCarrier rely on an earlier InProductionMode check.
        /// </summary>
        private EvolisPrinterProductionContext GetProductionContext()
        {
            lock (this._productionContextSynchronizer)
            {
                return this._productionContext;
            } //lock (this._productionContextSynchronizer)
        } //GetProductionContext


        /// <summary>
        /// Runs at most once per sequence: StartCommandDone makes repeat calls do nothing until
        /// SendSequenceEnd resets it. It first makes sure a card is ready for the requested feed
        /// position, then opens the printer sequence with the context's contrast, except for
        /// external-antenna contexts, which never start a printer sequence.
        /// </summary>
        private void SendSequenceStart(EvolisPrinterProductionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            } //if (context == null)

            if (!context.StartCommandDone)
            {
                //
                // bring the ticket into position
                //

                if (context.FeedParams != null)
                {
                    TicketPosition feedPosition = context.FeedParams.FeedPosition;
                    // Internal needs a card already in print position; Manual and External expect
                    // the card to be supplied outside this method. Tray1 and Tray2 set the printer
                    // insert mode and feed a card, which also refreshes the feeder incidents.
                    switch (feedPosition)
                    {
                        case TicketPosition.Internal:
                            if (!this.IsTicketInPrintPosition())
                            {
                                throw new DeviceException(DeviceErrorCode.NoTicket, "no ticket in internal position");
                            }
                            break;
                        case TicketPosition.Manual:
                        case TicketPosition.External:
                            break;
                        case TicketPosition.Tray1:
                        case TicketPosition.Tray2:
                            this._theEvolisDevice.SetTicketInsertMode(EvolisPrinterDeviceSO.GetEvolisTicketInsertMode(feedPosition));
                            this.Feed(feedPosition);
                            break;
                        // Any other position throws, including positions InitProduction and
                        // ReadTicket have already allowed.
                        default:
                            throw new DeviceException(DeviceErrorCode.DeviceError, "invalid feed position");
                    } //switch (feedPosition)
                } //if (context.FeedParams != null)
                else if (!this.IsTicketInPrintPosition())
                {
                    // With no feed parameters, the card must already be in print position.
                    throw new DeviceException(DeviceErrorCode.NoTicket, "no ticket in internal position");
                } //else if (!this.IsTicketInPrintPosition())

                //
                // start the print sequence
                //

                if (!context.EvolisUsesExternalAntenna)
                {
                    // The print buffer is cleared only when the production's print parameters ask
                    // for it; a missing PrintParams leaves the buffer untouched.
                    if ((context.PrintParams != null) && ((context.PrintParams.PrintAction & TicketPrintAction.ClearPrintBuffer) != 0))
                    {
                        this._theEvolisDevice.ClearBitmap(EvolisPrinter.PrintColor.Black);
                    }
                    // The contrast comes from the context, not from ActiveConfig, so it is the
                    // value fixed when the context was built.
                    this._theEvolisDevice.SetPrintContrast(EvolisPrinter.PrintColor.Black, context.EvolisPrintContrast);
                    this._theEvolisDevice.SequenceStart();
                } //if (!context.EvolisUsesExternalAntenna)

                // Set only after every step above has succeeded; a throw leaves it false, so the
                // next production call tries again from the start.
                context.StartCommandDone = true;
            } //if (!context.StartCommandDone)
        } //SendSequenceStart


        /// <summary>
        /// Closes the sequence opened by SendSequenceStart: SequenceEnd when the context ejects the
        /// ticket, otherwise a single 1 by 1 line at (1,1) followed by printing the black layer.
        /// Nothing is sent for external-antenna contexts or when no sequence was started, but the
        /// flag is reset in every case.
        /// </summary>
        private void SendSequenceEnd(EvolisPrinterProductionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            } //if (context == null)

            if (!context.EvolisUsesExternalAntenna && context.StartCommandDone)
            {
                if (context.EvolisEjectTicket)
                {
                    this._theEvolisDevice.SequenceEnd();
                }
                else
                {
                    this._theEvolisDevice.SetLine(new Point(1, 1), new Size(1, 1));
                    this._theEvolisDevice.PrintLayer(EvolisPrinter.PrintColor.Black);
                }
            } //if (!context.EvolisUsesExternalAntenna && context.StartCommandDone)

            // Resetting unconditionally means a later production call on the same context starts a
            // fresh sequence.
            context.StartCommandDone = false;
        } //SendSequenceEnd


        /// <summary>
        /// Starts a production. The parameter list may mix feed, read, write and print parameters;
        /// DeviceHelper.ExtractParams picks out the feed part. Rejects a second production,
        /// validates the feed position, records the current black contrast in a status object and
        /// stores a new context built from the active config.
        /// </summary>
        public void InitProduction(params ProductionParamsBase[] prodParamsList)
        {
            if (prodParamsList == null)
            {
                throw new ArgumentNullException("prodParamsList");
            } //if (prodParamsList == null)

            Trace.Write("EvolisPrinterDeviceSO.InitProduction() entered", TraceLevel.Verbose, EvolisTraceGroup);

            // Only one production at a time; EndProduction must be called before the next
            // InitProduction.
            if (this.InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
            } //if (this.InProductionMode())

            TicketFeedParams feedParams = DeviceHelper.ExtractParams<TicketFeedParams>(prodParamsList);
            // Internal is allowed in addition to the advertised feed positions; a missing feed
            // parameter is also accepted, and SendSequenceStart then requires a card already in
            // print position.
            if ((feedParams != null) && (feedParams.FeedPosition != TicketPosition.Internal)
                && !this.Capabilities.TicketFeedPositions.Contains(feedParams.FeedPosition))
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "invalid feed position");
            } //if (...)

            EvolisPrinterStatusInfo statusInfo = new EvolisPrinterStatusInfo();
            // The current black contrast is captured here and passed into the context together
            // with the active config and all parameters.
            statusInfo.ContrastBlack = this._theEvolisDevice.GetPrintContrast(EvolisPrinter.PrintColor.Black);

            EvolisPrinterProductionContext context = new EvolisPrinterProductionContext(this.MyActiveConfig, statusInfo, prodParamsList);
            this.AssignNewProductionContext(context);

            Trace.Write("EvolisPrinterDeviceSO.InitProduction() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //InitProduction


        /// <summary>
        /// Production read: stores the feed and read parameters in the context, opens the sequence,
        /// which may feed the card, then tries the external antenna with a 500 timeout, the
        /// internal antenna with 1500, and finally a barcode placeholder. Reader errors recover the
        /// card as in ReadDataCarrier; printer errors map to DeviceOutOfPaper or
        /// DataCarrierReadError.
        /// </summary>
        public DataCarrier ReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            //
            // checks
            //

            if (feedParams == null)
            {
                throw new ArgumentNullException("feedParams");
            } //if (feedParams == null)
            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            } //if (readParams == null)
            // InitProduction must have run, otherwise there is no context to store the parameters
            // in.
            if (!this.InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "method 'InitProduction()' not called!");
            } //if (!this.InProductionMode())
            if ((feedParams.FeedPosition != TicketPosition.Internal)
                && !this.Capabilities.TicketFeedPositions.Contains(feedParams.FeedPosition))
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "invalid feed position");
            } //if (...)
            if ((readParams.ReadPositions == null) || (readParams.ReadPositions.Length == 0))
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "antenna must be defined");
            } //if ((readParams.ReadPositions == null) || ...)

            Trace.Write("EvolisPrinterDeviceSO.ReadTicket() entered", TraceLevel.Verbose, EvolisTraceGroup);

            DataCarrier dataCarrier = null;
            try
            {
                // The parameters must be in the context before SendSequenceStart, which reads
                // FeedParams to decide whether to check for or feed a card.
                EvolisPrinterProductionContext context = this.GetProductionContext();
                context.FeedParams = feedParams;
                context.ReadParams = readParams;

                this.SendSequenceStart(context);

                //
                // external antenna first, then internal antenna, then barcode
                //

                if ((dataCarrier == null) && readParams.ContainsReadPosition(DataCarrierReadWritePosition.ExternalAntenna))
                {
                    // ReadTicketImpl scans with the full ReadPositions list each time; only the
                    // timeout passed to AutoScan3 differs between these attempts.
                    dataCarrier = this.ReadTicketImpl(feedParams, readParams, 500);
                }
                if ((dataCarrier == null) && readParams.ContainsReadPosition(DataCarrierReadWritePosition.InternalAntenna))
                {
                    dataCarrier = this.ReadTicketImpl(feedParams, readParams, 1500);
                }
                if ((dataCarrier == null) && readParams.ContainsReadPosition(DataCarrierReadWritePosition.BarcodeScanner))
                {
                    // Barcodes are never read. With CreateOnly an empty barcode identification is
                    // returned, tagged with the barcode position, so the caller can later write a
                    // barcode layer to it.
                    if (readParams.CreateOnly)
                    {
                        dataCarrier = new DataCarrier((Identification)IdentificationHelper.CreateEmptyBarcodeTicketIdentification(),
                            DataCarrierReadWritePosition.BarcodeScanner);
                    }
                    else
                    {
                        throw new DeviceException(DeviceErrorCode.DeviceError, "Reading of barcode is not supported!");
                    }
                } //if ((dataCarrier == null) && ...)
            } //try
            catch (Bll4DeviceException ex)
            {
                Bll4.ReadUnit readAntenna = Bll4.ReadUnit.None;
                // ReadTicketImpl tags reader exceptions with the unit it used. Without the tag the
                // unit stays None, which counts as "not external", so FeedTicket is sent.
                if (ex.Data["Bll4ReadAntenna"] != null)
                {
                    readAntenna = (Bll4.ReadUnit)ex.Data["Bll4ReadAntenna"];
                } //if (ex.Data["Bll4ReadAntenna"] != null)
                if ((readAntenna & Bll4.ReadUnit.ExternalAntenna) == 0)
                {
                    try
                    {
                        this._theEvolisDevice.FeedTicket();
                    } //try
                    catch
                    {
                    } //catch
                } //if ((readAntenna & Bll4.ReadUnit.ExternalAntenna) == 0)
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
            } //catch (Bll4DeviceException ex)
            catch (EvolisPrinterException ex)
            {
                if ((ex.EvolisPrinterError == EvolisPrinterError.FEEDER_EMPTY)
                    || (ex.EvolisPrinterError == EvolisPrinterError.CARD_JAM))
                {
                    throw new DeviceException(DeviceErrorCode.DeviceOutOfPaper, ex);
                } //if (...)
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
            } //catch (EvolisPrinterException ex)

            // A final guard in case no branch above produced a carrier, for example when
            // ReadPositions requests none of the three positions.
            if (dataCarrier == null)
            {
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError);
            } //if (dataCarrier == null)

            Trace.Write("EvolisPrinterDeviceSO.ReadTicket() finished", TraceLevel.Verbose, EvolisTraceGroup);

            return dataCarrier;
        } //ReadTicket


        /// <summary>
        /// Scans with AutoScan3, feeding from a tray if needed, then reads serial-number-only or in
        /// full. Any read exception is tagged in Data["Bll4ReadAntenna"] with the unit used and
        /// rethrown, so ReadTicket can decide whether to move the card.
        /// </summary>
        private DataCarrier ReadTicketImpl(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            DataCarrier dataCarrier = null;

            EvolisPrinter.FeedTicketType feedPosition = EvolisPrinterDeviceSO.GetEvolisTicketPosition(feedParams.FeedPosition);
            Bll4.ReadUnit readUnit = EvolisPrinterDeviceSO.GetBll4ReadUnit(readParams.ReadPositions);

            Bll4.ReadUnit finalUnit = this.AutoScan3(feedPosition, readUnit, timeout);
            // NoTicket is thrown before the try, so it carries no antenna tag.
            if (finalUnit == Bll4.ReadUnit.None)
            {
                throw new DeviceException(DeviceErrorCode.NoTicket);
            } //if (finalUnit == Bll4.ReadUnit.None)

            try
            {
                int retriesOnError = readParams.RetriesOnError;

                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                {
                    Bll4.SecureFlags secureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                    bool iso14443AUidStandard = readParams.Iso14443AUidStandard;
                    dataCarrier = this._bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly(
                        finalUnit, secureFlags, iso14443AUidStandard, retriesOnError);
                } //if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                else
                {
                    Bll4.Technology technology = Bll4DataCarrierAccess.CreateBll4TechnologyFlags(readParams.Technology);
                    Bll4.ReadFlags flags = Bll4DataCarrierAccess.CreateBll4ReadFlags(readParams);
                    Bll4.SecureFlags secureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                    dataCarrier = this._bll4DataCarrierAccess.ReadDataCarrierStandard(technology, finalUnit, flags, secureFlags, retriesOnError);
                } //else of if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)

                if (dataCarrier == null)
                {
                    throw new DeviceException(DeviceErrorCode.NoDataCarrierRead);
                } //if (dataCarrier == null)
            } //try
            catch (Exception ex)
            {
                ex.Data["Bll4ReadAntenna"] = finalUnit;
                // A bare throw keeps the original stack trace and exception type, so the
                // Bll4DeviceException catch in ReadTicket still matches.
                throw;
            } //catch (Exception ex)

            return dataCarrier;
        } //ReadTicketImpl


        /// <summary>
        /// Requires an active production. Opens the sequence if it is not open yet, then dithers
        /// and rotates the caller's bitmap and loads it as the black print buffer. For
        /// external-antenna contexts the bitmap is not sent to the printer.
        /// </summary>
        public void SetImprint(Bitmap imprint)
        {
            if (imprint == null)
            {
                throw new ArgumentNullException("imprint");
            } //if (imprint == null)
            if (!this.InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "method 'InitProduction()' not called!");
            } //if (!this.InProductionMode())

            Trace.Write("EvolisPrinterDeviceSO.SetImprint() entered", TraceLevel.Verbose, EvolisTraceGroup);

            try
            {
                EvolisPrinterProductionContext context = this.GetProductionContext();
                // The sequence may start here, feeding the card, if SetImprint is the first
                // production call after InitProduction.
                this.SendSequenceStart(context);

                if (!context.EvolisUsesExternalAntenna)
                {
                    DeviceHelper.DitherBitmap(imprint, EvolisTraceGroup);
                    DeviceHelper.RotateImage(imprint);
                    this._theEvolisDevice.SetPrintBuffer(EvolisPrinter.PrintColor.Black, imprint);
                } //if (!context.EvolisUsesExternalAntenna)
            } //try
            catch (EvolisPrinterException ex)
            {
                // Printer errors while setting the imprint map like the read paths: an empty
                // feeder or a jam becomes DeviceOutOfPaper, everything else DataCarrierReadError.
                if ((ex.EvolisPrinterError == EvolisPrinterError.FEEDER_EMPTY)
                    || (ex.EvolisPrinterError == EvolisPrinterError.CARD_JAM))
                {
                    throw new DeviceException(DeviceErrorCode.DeviceOutOfPaper, ex);
                } //if (...)
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
            } //catch (EvolisPrinterException ex)
            catch (DeviceException ex)
            {
                // DeviceExceptions, such as NoTicket from SendSequenceStart, are wrapped as
                // DeviceError with the original as inner exception.
                throw new DeviceException(DeviceErrorCode.DeviceError, "error when setting imprint", ex);
            } //catch (DeviceException ex)

            Trace.Write("EvolisPrinterDeviceSO.SetImprint() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //SetImprint


        /// <summary>
        /// The original size of the print mask is not needed here; the imprint is set as it is.
        /// </summary>
        public void SetImprint(Bitmap imprint, SizeF originalSize)
        {
            // Delegates to SetImprint(imprint); originalSize plays no part.
            this.SetImprint(imprint);
        } //SetImprint


        /// <summary>
        /// Requires an active production. Decides whether to verify chip writes, opens the
        /// sequence, queues barcode layers for Produce and writes pending chip layers through the
        /// access layer, moving an internally read card to the contact station first.
        /// </summary>
        public void SetDataCarrier(DataCarrier dataCarrier)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            } //if (dataCarrier == null)
            if (!this.InProductionMode())
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "method 'InitProduction()' not called!");
            } //if (!this.InProductionMode())

            Trace.Write("EvolisPrinterDeviceSO.SetDataCarrier() entered", TraceLevel.Verbose, EvolisTraceGroup);

            try
            {
                EvolisPrinterProductionContext context = this.GetProductionContext();

                // The active config's VerifyBll is the default; a Verify value in the context's
                // write parameters overrides it.
                bool verify = this.MyActiveConfig.VerifyBll;
                if ((context.WriteParams != null) && context.WriteParams.Verify.HasValue)
                {
                    verify = context.WriteParams.Verify.Value;
                } //if (...)

                this.SendSequenceStart(context);

                //
                // barcode
                //

                if (dataCarrier.HasPendingLayerUpdates(new Type[] { typeof(BarcodeLayer) }))
                {
                    // Barcode layers are only queued in the context here and sent to the printer
                    // in Produce.
                    this.SendBarcodeLayer(dataCarrier);
                } //if (...)

                //
                // chip layers
                //

                if (dataCarrier.HasPendingLayerUpdates(new Type[] { typeof(RFLayer), typeof(FreeSpaceLayer), typeof(MifareLayer) }))
                {
                    // A card read on the internal antenna is moved back to the contact station and
                    // given 150 ms before writing; cards on the external antenna are written where
                    // they are.
                    if (dataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna)
                    {
                        this._theEvolisDevice.FeedToSmartCardContactStation();
                        Thread.Sleep(150);
                    } //if (dataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna)
                    this._bll4DataCarrierAccess.Write(dataCarrier, verify);
                } //if (...)
            } //try
            catch (Bll4DeviceException ex)
            {
                // Same recovery as the read paths: after a reader error on a card that is not on
                // the external antenna, FeedTicket is sent and its errors are ignored.
                if (dataCarrier.ReadPosition != DataCarrierReadWritePosition.ExternalAntenna)
                {
                    try
                    {
                        this._theEvolisDevice.FeedTicket();
                    } //try
                    catch
                    {
                    } //catch
                } //if (dataCarrier.ReadPosition != DataCarrierReadWritePosition.ExternalAntenna)
                // Write failures from the reader are reported with the DataCarrierReadError code
                // too.
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
            } //catch (Bll4DeviceException ex)
            catch (EvolisPrinterException ex)
            {
                if ((ex.EvolisPrinterError == EvolisPrinterError.FEEDER_EMPTY)
                    || (ex.EvolisPrinterError == EvolisPrinterError.CARD_JAM))
                {
                    throw new DeviceException(DeviceErrorCode.DeviceOutOfPaper, ex);
                } //if (...)
                throw new DeviceException(DeviceErrorCode.DeviceError, ex);
            } //catch (EvolisPrinterException ex)
            catch (DeviceException ex)
            {
                // DeviceExceptions, including verification or sequence-start failures, are wrapped
                // as DeviceError.
                throw new DeviceException(DeviceErrorCode.DeviceError, "error when setting layer data", ex);
            } //catch (DeviceException ex)

            Trace.Write("EvolisPrinterDeviceSO.SetDataCarrier() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //SetDataCarrier


        private void SendBarcodeLayer(DataCarrier dataCarrier)
        {
            // Only layers pending creation are taken, and empty ones are skipped, because
            // GetEvolisBarcodeBlock rejects empty data.
            IList<BarcodeLayer> barcodeLayers = dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.Create);
            foreach (BarcodeLayer barcodeLayer in barcodeLayers)
            {
                if (barcodeLayer.GetData().Length > 0)
                {
                    this.SendBarcodeLayer(barcodeLayer);
                }
            } //foreach (BarcodeLayer barcodeLayer in barcodeLayers)
        } //SendBarcodeLayer


        /// <summary>
        /// Converts one layer into a printer barcode block using the current printing capabilities
        /// and adds it to the production context. Blocks with an Unknown direction come back null
        /// and are dropped.
        /// </summary>
        private void SendBarcodeLayer(BarcodeLayer barcodeLayer)
        {
            TicketPrinterCapabilities printCaps = this.Capabilities.PrintingCaps;
            EvolisBarcodeBlock barcodeBlock = EvolisPrinterDeviceSO.GetEvolisBarcodeBlock(barcodeLayer.GetData(), barcodeLayer.WritePosition, printCaps);
            if (barcodeBlock != null)
            {
                EvolisPrinterProductionContext context = this.GetProductionContext();
                context.EvolisBarcodeDatas.Add(barcodeBlock);
            } //if (barcodeBlock != null)
        } //SendBarcodeLayer


        /// <summary>
        /// Opens the sequence if no earlier production call did, sends every queued barcode with
        /// its rotation, then closes the sequence, which either ejects or prints the layer. The
        /// context stays in place, so EndProduction still has to be called.
        /// </summary>
        public void Produce()
        {
            EvolisPrinterProductionContext context = this.GetProductionContext();
            if (context == null)
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "method 'EvolisPrinterDevice.InitProduction()' not called!");
            } //if (context == null)

            Trace.Write("EvolisPrinterDeviceSO.Produce() entered", TraceLevel.Verbose, EvolisTraceGroup);

            try
            {
                this.SendSequenceStart(context);

                foreach (EvolisBarcodeBlock barcodeBlock in context.EvolisBarcodeDatas)
                {
                    // The rotation is set before each block, because blocks can differ in
                    // direction.
                    this._theEvolisDevice.SetWriteRotation(barcodeBlock.Direction);
                    this._theEvolisDevice.SetBarcodeData(barcodeBlock);
                } //foreach (EvolisBarcodeBlock barcodeBlock in context.EvolisBarcodeDatas)

                this.SendSequenceEnd(context);
            } //try
            catch (DeviceException ex)
            {
                // Only DeviceExceptions are wrapped; printer exceptions from these calls reach the
                // caller unchanged.
                throw new DeviceException(DeviceErrorCode.DeviceError, "error when producing the ticket", ex);
            } //catch (DeviceException ex)

            Trace.Write("EvolisPrinterDeviceSO.Produce() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //Produce


        /// <summary>
        /// Drops the production context, which also lets BaseDeviceIsAlive poll the hardware again.
        /// Calling it with no production running does nothing.
        /// </summary>
        public void EndProduction()
        {
            Trace.Write("EvolisPrinterDeviceSO.EndProduction() entered", TraceLevel.Verbose, EvolisTraceGroup);

            if (this.InProductionMode())
            {
                this.ClearProductionContext();
            } //if (this.InProductionMode())

            Trace.Write("EvolisPrinterDeviceSO.EndProduction() finished", TraceLevel.Verbose, EvolisTraceGroup);
        } //EndProduction

        #endregion - production context -


#pragma warning disable 067
        #region - FirmwareUpdateChanged -
        [Obsolete("do not use this event")]
		public event EventHandler<FirmwareUpdateChangedEventArgs> FirmwareUpdateChanged;
        #endregion - FirmwareUpdateChanged -
#pragma warning restore 067

        #region - DeviceId & DeviceSerialNumber & IsWirelessConnection -

        public string DeviceId
        {
            // Built from the combined printer and reader serial number entries, so it changes if
            // any reader is swapped.
            get { return DeviceHelper.CreateCompleteDeviceSerialNumber(this.SerialNumberInfo); }
        } //DeviceId


        public string DeviceSerialNumber
        {
            get { return this.SerialNumber; }
        } //DeviceSerialNumber


        /// <summary>
        /// This device is always reported as connected by wire.
        /// </summary>
        public bool IsWirelessConnection()
        {
            return false;
        } //IsWirelessConnection

        #endregion - DeviceId & DeviceSerialNumber & IsWirelessConnection -


        #region - CreateFirmwareFileNameFilter & IsFirmwareFileNameCorrect & CanHandleFirmwareFile & IUpdatable-impl -

        /// <summary>
        /// Returns the KD Duo or gate filters for the layout in use; an empty collection when
        /// neither reader exists.
        /// </summary>
        public FileFilterCollection CreateFirmwareFileNameFilter()
        {
            FileFilterCollection filters = new FileFilterCollection();

            if (this._theKDDuoDevice != null)
            {
                filters = this.CreateFirmwareFileNameFilterKDDuo();
            } //if (this._theKDDuo != null)
            else if (this._theSD804Device != null)
            {
                filters = this.CreateFirmwareFileNameFilterSD804();
            } //else if (this._theSD804Device != null)

            return filters;
        } //CreateFirmwareFileNameFilter


        /// <summary>
        /// Routes to the layout's name check; false when no reader exists.
        /// </summary>
        public bool IsFirmwareFileNameCorrect(string fileName)
        {
            //
            // get variants
            //
            
            bool retVal = false;
            if (this._theKDDuoDevice != null)
            {
                retVal = this.IsFirmwareFileNameCorrectKDDuo(fileName);
            } //if (this._theKDDuoDevice != null)
            else if (this._theSD804Device != null)
            {
                retVal = this.IsFirmwareFileNameCorrectSD804(fileName);
            } //else if (this._theSD804Device != null)

            return retVal;
        } //IsFirmwareFileNameCorrect


        /// <summary>
        /// Routes to the layout's content check; false when no reader exists.
        /// </summary>
        public bool CanHandleFirmwareFile(string fileName)
        {
            bool retVal = false;

            if (this._theKDDuoDevice != null)
            {
                retVal = this.CanHandleFirmwareFileKDDuo(fileName);
            } //if (this._theKDDuoDevice != null)
            else if (this._theSD804Device != null)
            {
                retVal = this.CanHandleFirmwareFileSD804(fileName);
            } //else if (this._theSD804Device != null)

            return retVal;
        } //CanHandleFirmwareFile


        /// <summary>
        /// Lists candidate firmware files for the layout in use; CheckFirmwareUpdateSD80x also
        /// calls this for the gate layout.
        /// </summary>
        public Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
        {
            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();
				
			if (this._theKDDuoDevice != null)
                firmwareUpdates = this.CollectFirmwareUpdateKDDuo(directoryName, searchOption);
			else if (this._theSD804Device != null)
				firmwareUpdates = this.CollectFirmwareUpdateSD804(directoryName, searchOption);

            return firmwareUpdates;
        } //CollectFirmwareUpdate


        /// <summary>
        /// Searches all subdirectories and compares against the firmware installed on the device.
        /// </summary>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
        {
			//
            // Default -> SearchOption.AllDirectories, verify against device's version
			//           the file names is the reference
            //

            return this.CheckFirmwareUpdate(directory, SearchOption.AllDirectories, false);
        } //CheckFirmwareUpdate


        /// <summary>
        /// Caller-chosen search depth, still comparing against the installed firmware.
        /// </summary>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
        {
			//
			// Default -> verify against device's version
			//            the file names is the reference
			//

			return this.CheckFirmwareUpdate(directory, searchOption, false);
        } //CheckFirmwareUpdate


        /// <summary>
        /// With useDirectoryVersion false, only files newer than the installed firmware count; with
        /// true, the highest version in the directory is chosen whatever is installed.
        /// </summary>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion)
        {
			//
			// depends on the active device ( ... -> CheckFirmwareUpdate() )
			//

        	Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

			if (this._theKDDuoDevice != null)
				firmwareUpdates = this.CheckFirmwareUpdateKDDuo(directory, searchOption, useDirectoryVersion);
			else if (this._theSD804Device != null)
				firmwareUpdates = this.CheckFirmwareUpdateSD80x(directory, searchOption, useDirectoryVersion);

			return firmwareUpdates;
        } //CheckFirmwareUpdate


        /// <summary>
        /// Uses the full path stored in the update entry.
        /// </summary>
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
            //
            // checks
            //
            if (firmwareUpdate == null)
            {
                throw new ArgumentNullException("firmwareUpdate");
            } //if (firmwareUpdate == null)

            this.UpdateFirmware(firmwareUpdate.FullFileName);
        } //UpdateFirmware


        /// <summary>
        /// Validates fileName and delegates to UpdateFirmware(fileName); subDeviceId does not
        /// affect which reader is updated.
        /// </summary>
        public void UpdateFirmware(string fileName, int subDeviceId)
        {
            //
            // checks
            //
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            } //if (String.IsNullOrEmpty(fileName))

            this.UpdateFirmware(fileName);
        } //UpdateFirmware


        /// <summary>
        /// Empty names throw ArgumentNullException as well, labelled "fileName". With the gate
        /// layout the same file is written to both readers; with no reader nothing is done.
        /// </summary>
        public void UpdateFirmware(string fullFileName)
        {
            //
            // check arguments
            //

            if (string.IsNullOrEmpty(fullFileName))
            {
                throw new ArgumentNullException("fileName");
            } //if (string.IsNullOrEmpty(fileName))

            //
            // perform task
            //

            if (this._theKDDuoDevice != null)
            {
                this.UpdateFirmwareKDDuo(fullFileName);
            } //if (this._theKDDuoDevice != null)
            else if (this._theSD804Device != null)
            {
                this.UpdateFirmwareSD804(fullFileName);
            } //else if (this._theSD804Device != null)
        } //UpdateFirmware


        private FileFilterCollection CreateFirmwareFileNameFilterKDDuo()
        {
			FileFilterCollection filters = new FileFilterCollection();

			// Matches names like KM123456.o70: "KM", six characters, then the .o70 extension.
			filters.Add(new FileFilter("KeyDetector DUO firmware (KM*.o70)", "KM??????.o70"));

			return filters;
        } //CreateFirmwareFileNameFilterKDDuo


        /// <summary>
        /// Name-only check, case-insensitive: it must start with "KM" and end with "o70". Length is
        /// not checked, so "km1.O70" also passes.
        /// </summary>
        private bool IsFirmwareFileNameCorrectKDDuo(string fileName)
        {
			//
			// check only by filename
			//

            bool retVal = false;

            string fn = Path.GetFileName(fileName);
			if (fn.StartsWith("KM", StringComparison.OrdinalIgnoreCase) && fn.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
			{
				retVal = true;
			}

			return retVal;
        } //IsFirmwareFileNameCorrectKDDuo


        /// <summary>
        /// Always accepts, because the file content is not inspected.
        /// </summary>
        private bool CanHandleFirmwareFileKDDuo(string fileName)
        {
			//
			// NEVER check against file content, too time consuming.
			//

			return true;
        } //CanHandleFirmwareFileKDDuo


        /// <summary>
        /// The directory must exist. Candidates are KM??????.o70 files, compared against the KD
        /// Duo's current version.
        /// </summary>
        private Collection<FirmwareUpdate> CollectFirmwareUpdateKDDuo(string directoryName, SearchOption searchOption)
        {
            //
            // checks
            //

            if (string.IsNullOrEmpty(directoryName))
            {
                throw new ArgumentNullException("directoryName");
            } //if (string.IsNullOrEmpty(directoryName))

            if (!Directory.Exists(directoryName))
            {
                throw new ArgumentException("directoryName");
            } //if (!Directory.Exists(directoryName))

            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

			firmwareUpdates = DeviceHelper.CollectFirmwareUpdate("KeyDetector DUO", "KM", "??????", ".o70", directoryName, searchOption,
				this._theKDDuoDevice.Version);

            return firmwareUpdates;
        } //CollectFirmwareUpdateKDDuo


		private Collection<FirmwareUpdate> CheckFirmwareUpdateKDDuo(string directory, SearchOption searchOption, bool useDirectoryVersion)
		{
			Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

			Collection<FirmwareUpdate> firmwareUpdatesAvailable = this.CollectFirmwareUpdateKDDuo(directory, searchOption);
			// DeviceHelper picks the final list from the candidates according to
			// useDirectoryVersion.
			firmwareUpdates = DeviceHelper.FilterFirmwareUpdates(firmwareUpdatesAvailable, useDirectoryVersion);

			return firmwareUpdates;
		} //CheckFirmwareUpdateKDDuo


		/// <summary>
		/// The file must exist and pass the KD Duo name and content checks before the device is
		/// touched.
		/// </summary>
		private void UpdateFirmwareKDDuo(string fileName)
		{
			//
			// checks
			//
			if (String.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			} //if (String.IsNullOrEmpty(fileName))

			if (!File.Exists(fileName))
			{
				throw new FileNotFoundException("Firmware file not found", fileName);
			} //if (!File.Exists(fileName))

			//
			// check firmware file name
			//
			if (!this.IsFirmwareFileNameCorrectKDDuo(fileName))
			{
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
			} //if (!IsFirmwareFileNameCorrectKDDuo(fileName))

			if (!this.CanHandleFirmwareFileKDDuo(fileName))
			{
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
			} //if (!CanHandleFirmwareFileKDDuo(fileName))

			//
			// perform update
			//
            
			this.UpdateFirmwareKDDuoImpl(this._theKDDuoDevice, fileName);
        } //UpdateFirmwareKDDuo


		/// <summary>
		/// Line-oriented download: boot mode, switch communication to boot, stream the file one
		/// line at a time with whole-file retries, switch back, then rerun the connect logic and
		/// reapply the config. Download notifications frame every phase, and Exit is always sent.
		/// Device state is set to the reader's state, Online and Idle only on success.
		/// </summary>
		private void UpdateFirmwareKDDuoImpl(KeyDetectorDuo theKDDuoDevice, string fileName)
		{
            if (theKDDuoDevice == null)
            {
                throw new ArgumentNullException("theKDDuoDevice");
            } //if (theKDDuoDevice == null)

			Trace.Write("KeyDetectorDuoDeviceSO.FirmwareUpdate() entered", TraceLevel.Verbose, EvolisTraceGroup);
			DeviceHelper.TraceDeviceVersionInfo(theKDDuoDevice, TraceLevel.Info, EvolisTraceGroup, "CDL");
			Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, EvolisTraceGroup);

			// The printer's Synchronizer is held for the whole update, including the sleeps and
			// the reconnect.
			lock (this._theEvolisDevice.Synchronizer)
			{

				//
				// enter boot
				//

				try
				{
					this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100.0));
					// Gives listeners of the Enter notification time to show progress before the
					// device goes busy.
					Thread.Sleep(100); // wait for time to display dialogue or tray icon


					//
					// a device may enter boot mode automatically because of no valid connection
					// state in destination.
					//

					try
					{
						// EnterBoot failures are only traced, and the download goes on with the
						// reader possibly in boot mode already.
						theKDDuoDevice.EnterBoot();
					} //try
					catch (Exception excAutoBoot)
					{
						Trace.WriteException("Ignoring error during 'EnterBoot' of firmware update!", excAutoBoot, EvolisTraceGroup);
					} //catch (Exception ex)

					//
					// update
					//

					try
					{
						theKDDuoDevice.SwitchCommunication(true);

						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 0.0));

						//
						// download lines with 5 retries
						//
						const int NoOfRetries = 5;
						// Up to five passes over the whole file. Each pass reopens it and starts
						// from the first line; the fifth failure is rethrown and becomes
						// FirmwareDownloadFailed.
						for (int retry = NoOfRetries; retry > 0; retry--)
						{
							bool retrySucceeded = true;

							try
							{
								int progressPercent = -1;

								using (StreamReader sr = new StreamReader(fileName))
								{
									long streamLength = sr.BaseStream.Length;
									Thread.Sleep(5);
									string line;
									while ((line = sr.ReadLine()) != null)
									{
										theKDDuoDevice.LoadBootData(line);

										// Progress is the byte position over the file length, in
										// percent, rounded; for example, position 1024 of 4096
										// gives 25. The StreamReader fills its buffer ahead, so
										// BaseStream.Position moves in buffer-sized steps and the
										// percentage jumps.
										int newProgressPercent = Convert.ToInt32(Math.Round(Convert.ToDecimal(sr.BaseStream.Position) /
																							Convert.ToDecimal(sr.BaseStream.Length) *
																							100, 0));
										// An event is raised only when the rounded percentage
										// changes, not for every line.
										if (newProgressPercent != progressPercent)
										{
											progressPercent = newProgressPercent;
											this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, progressPercent));
										}
									}
								} //using sr
							} //try
							catch
							{
								retrySucceeded = false;
								// Earlier failures are swallowed so the loop starts the next full
								// pass.
								if (retry <= 1)
								{
									throw;
								}
							} //catch

							if (retrySucceeded)
							{
								break;
							}
						} //for (int retry = NoOfRetries; retry > 0; retry--)
					} //try
					catch (Exception ex)
					{
						Trace.WriteException("Error during firmware update!", ex, EvolisTraceGroup);
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					} //catch (Exception ex)
					finally
					{
						// A final 100 % Download event is sent on failure as well.
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100.0));
					} //finally


					//
					// reconnect
					//

					try
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0.0));

						// Switches back to normal communication and allows one second before the
						// connect logic runs.
						theKDDuoDevice.SwitchCommunication(false);
						Thread.Sleep(1000);

						// Rerunning the connect handling clears stale incidents and rereads the
						// feeder sensors; the active config is then pushed again so the new
						// firmware gets the permission table and chip IDs.
						this.OnDeviceConnected();

						//
						// reapply the active configuration
						//
						DeviceConfig config = this.ActiveConfig;
						if (config != null)
						{
							this.ApplyConfig(config);
						} //if (config != null)

					} //try
					catch (Exception ex)
					{
						Trace.WriteException("Error during reconnect after firmware update!", ex, EvolisTraceGroup);
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					} //catch (Exception ex)
					finally
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100.0));
					} //finally
				} //try
				finally
				{
					// Exit is always announced, even after a failure, so listeners can close their
					// progress display.
					this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100.0));
					Thread.Sleep(100);
				} //

				//
				// set state
				//
				this.SetDeviceState(theKDDuoDevice.DeviceState);
				// Reached only when no phase threw; on failure the device state is left as it was.
				this.SetPowerState(PowerState.Online);
				this.SetDeviceBusyState(DeviceBusyState.Idle);
			} //lock (this._theEvolisDevice.Synchronizer)

			Trace.Write("Firmware update OK!", TraceLevel.Info, EvolisTraceGroup);
			DeviceHelper.TraceDeviceVersionInfo(theKDDuoDevice, TraceLevel.Info, EvolisTraceGroup, "CDL");
			Trace.Write("KeyDetectorDuoDeviceSO.UpdateFirmware() finished", TraceLevel.Verbose, EvolisTraceGroup);
		} //UpdateFirmwareKDDuoImpl


        private FileFilterCollection CreateFirmwareFileNameFilterSD804()
        {
			FileFilterCollection filters = new FileFilterCollection();

			// Application firmware KC??????.o70, bootloader KC??????.b70, and script packages made
			// of twelve characters plus .p70.
			filters.Add(new FileFilter("KeyDetector.Gate firmware (KC*.o70)", "KC??????.o70"));
			filters.Add(new FileFilter("KeyDetector.Gate bootloader (KC*.b70)", "KC??????.b70"));
			filters.Add(new FileFilter("KeyDetector.Gate script (*.p70)", "????????????.p70"));

			return filters;
        } //CreateFirmwareFileNameFilterSD804


        /// <summary>
        /// Name-only check, case-insensitive: KC*.b70, KC*.o70 and any *.p70 are accepted.
        /// </summary>
        private bool IsFirmwareFileNameCorrectSD804(string fileName)
        {
			//
			// check only by filename
			//

            bool retVal = false;

            string fn = Path.GetFileName(fileName);
			if (fn.StartsWith("KC", StringComparison.OrdinalIgnoreCase) && fn.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
			{
				retVal = true;
			}
			else if (fn.StartsWith("KC", StringComparison.OrdinalIgnoreCase) && fn.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
			{
				retVal = true;
			}
			else if (fn.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
			{
				retVal = true;
			}

			return retVal;
        } //IsFirmwareFileNameCorrectSD804


        /// <summary>
        /// Decides by extension: bootloader and application files are always accepted, and script
        /// packages only when the SD804 reports a bootloader version of at least 2.0.6. Missing
        /// bootloader information rejects scripts.
        /// </summary>
        private bool CanHandleFirmwareFileSD804(string fileName)
        {
			//
			// check only by filename
			//

            bool retVal = false;

            string fn = Path.GetFileName(fileName);
			if (fn.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
			{
				retVal = true;
			}
			else if (fn.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
			{
				retVal = true;
			}
			else if (fn.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
			{
				//
				// script packages need bootloader 2.0.6 or higher
				//
				if ((this._theSD804Device.BootloaderVersionInfo != null) && (this._theSD804Device.BootloaderVersionInfo.FwVersion >= new Version(2, 0, 6)))
				{
					retVal = true;
				} //if ((this._theSD804Device.BootloaderVersionInfo != null) && ...)
			}

			return retVal;
        } //CanHandleFirmwareFileSD804


		/// <summary>
		/// Collects gate firmware candidates in three groups, bootloader, application and script
		/// packages, each compared against a minimum version taken from the SD804, and returns them
		/// in that order. A group whose version information is missing contributes nothing.
		/// </summary>
		private Collection<FirmwareUpdate> CollectFirmwareUpdateSD804(string directoryName, SearchOption searchOption)
        {
            //
            // checks
            //

            if (string.IsNullOrEmpty(directoryName))
            {
                throw new ArgumentNullException("directoryName");
            } //if (string.IsNullOrEmpty(directoryName))

            if (!Directory.Exists(directoryName))
            {
                throw new ArgumentException("directoryName");
            } //if (!Directory.Exists(directoryName))

            Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

            //
            // bootloader files
            //
            Collection<FirmwareUpdate> fwUpdatesBoot = new Collection<FirmwareUpdate>();
            if (this._theSD804Device.BootloaderVersionInfo != null)
            {
                Version minVersionFirmwareBoot = this._theSD804Device.BootloaderVersionInfo.FwVersion;
                // The bootloader minimum is the installed bootloader version with 9 added to the
                // minor part; for example, 2.0.6 becomes 2.9.6.
                minVersionFirmwareBoot = new Version(
					minVersionFirmwareBoot.Major,
					minVersionFirmwareBoot.Minor + 9,
					minVersionFirmwareBoot.Build);

				fwUpdatesBoot = DeviceHelper.CollectFirmwareUpdate("KeyDetector.Gate Boot", "KC", "??????", ".b70", directoryName, searchOption, minVersionFirmwareBoot);
            } //if (this._theSD804Device.BootloaderVersionInfo != null)

            //
            // Firmware files
            //
            Collection<FirmwareUpdate> fwUpdates = new Collection<FirmwareUpdate>();
            if (this._theSD804Device.ApplicationVersionInfo != null)
            {
                Version minVersionFirmware = this._theSD804Device.ApplicationVersionInfo.FwVersion;
                // Application candidates are compared against the installed application version.
                fwUpdates = DeviceHelper.CollectFirmwareUpdate("KeyGetector.Gate Appl", "KC", "??????", ".o70", directoryName, searchOption, minVersionFirmware);
            } //if (this._theSD804Device.ApplicationVersionInfo != null)

			//
			// script files
			//
			Collection<FirmwareUpdate> fwUpdatesScripts = new Collection<FirmwareUpdate>();
			// Scripts are only searched with a bootloader of at least 2.0.6. The minimum starts at
			// 0.0.0, so without package information any script file qualifies.
			if ((this._theSD804Device.BootloaderVersionInfo != null) && (this._theSD804Device.BootloaderVersionInfo.FwVersion >= new Version(2, 0, 6)))
			{
				Version minVersionFirmwareScripts = new Version(0, 0, 0);
				if (this._theSD804Device.ScriptPackageVersionInfo != null)
				{
					minVersionFirmwareScripts = this._theSD804Device.ScriptPackageVersionInfo.FwVersion;
				} //if (this._theSD804Device.ScriptPackageVersionInfo != null)
				fwUpdatesScripts = DeviceHelper.CollectFirmwareUpdate("KeyDetector.Gate Script", "??????", "??????", ".p70", directoryName, searchOption, minVersionFirmwareScripts);
			} //if ((this._theSD804Device.BootloaderVersionInfo != null) && (this._theSD804Device.BootloaderVersionInfo.FwVersion >= new Version(2, 0, 6)))

            // Boot candidates come first, then application files, then scripts.
            foreach (FirmwareUpdate fu in fwUpdatesBoot)
            {
                firmwareUpdates.Add(fu);
            } //foreach (FirmwareUpdate fu in fwUpdatesBoot)
            foreach (FirmwareUpdate fu in fwUpdates)
            {
                firmwareUpdates.Add(fu);
            } //foreach (FirmwareUpdate fu in fwUpdates)
			foreach (FirmwareUpdate fu in fwUpdatesScripts)
			{
				firmwareUpdates.Add(fu);
			} //foreach (FirmwareUpdate fu in fwUpdatesScripts)

            return firmwareUpdates;
        } //CollectFirmwareUpdateSD804


		private Collection<FirmwareUpdate> CheckFirmwareUpdateSD80x(string directoryName, SearchOption searchOption, bool useDirectoryVersion)
		{
			Collection<FirmwareUpdate> firmwareUpdates = new Collection<FirmwareUpdate>();

			// Calls the public CollectFirmwareUpdate, which reaches CollectFirmwareUpdateSD804
			// because this path only runs without a KD Duo.
			Collection<FirmwareUpdate> firmwareUpdatesAvailable = this.CollectFirmwareUpdate(directoryName, searchOption);

			FirmwareUpdate bllBootFw = this.FilterFirmwareUpdateBll4(firmwareUpdatesAvailable, "b70", useDirectoryVersion);
			FirmwareUpdate bllFw = this.FilterFirmwareUpdateBll4(firmwareUpdatesAvailable, "o70", useDirectoryVersion);
			// Scripts are matched by the installed package's prefix; with no package information
			// the script candidate is null.
			FirmwareUpdate bllScript = this.FilterFirmwareUpdateBll4(firmwareUpdatesAvailable, this._theSD804Device.ScriptPackageVersionInfo, useDirectoryVersion);

            ApplicationVersionInfo applVerInfo             = this._theSD804Device.ApplicationVersionInfo;
            ScriptPackageVersionInfo scriptPackageVerInfo  = this._theSD804Device.ScriptPackageVersionInfo;

            // The reader's Bll4 device makes the final choice from the best bootloader,
            // application and script candidates plus the full list, given the installed
            // application and script versions.
            firmwareUpdates = this._theSD804Device.Bll4Device.FilterFirmwareUpdatesSd80x(applVerInfo, scriptPackageVerInfo,
                bllBootFw, bllFw, bllScript, firmwareUpdatesAvailable);
			return firmwareUpdates;
		} //CheckFirmwareUpdateSD80x


		/// <summary>
		/// Picks the highest FileVersion among files with the given extension. In the default mode
		/// only files newer than the installed firmware qualify; with useDirectoryVersion any
		/// version qualifies. A winner equal to the installed version is dropped. For example,
		/// installed 1.2 with files 1.1, 1.3 and 1.4 gives 1.4 in either mode, and a single 1.1
		/// file gives null by default but 1.1 in directory mode.
		/// </summary>
		private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, string fileExtension, bool useDirectoryVersion)
		{
			FirmwareUpdate firmwareUpdate = null;

			FirmwareUpdate maxFirmwareUpdate = null;
			foreach (FirmwareUpdate fu in fus)
			{
				if (fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
				{
					if (!useDirectoryVersion)
					{
						if (fu.FileVersion > fu.InstalledFirmwareVersion)
						{
							if ((maxFirmwareUpdate == null) || (fu.FileVersion > maxFirmwareUpdate.FileVersion))
							{
								maxFirmwareUpdate = fu;
							}
						} //if (fu.FileVersion > fu.InstalledFirmwareVersion)
					}
					else
					{
						if ((maxFirmwareUpdate == null) || (fu.FileVersion > maxFirmwareUpdate.FileVersion))
						{
							maxFirmwareUpdate = fu;
						}
					} //else of if (!useDirectoryVersion)
				} //if (fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
			} //foreach (FirmwareUpdate fu in fus)
			if ((maxFirmwareUpdate != null) && (maxFirmwareUpdate.FileVersion != maxFirmwareUpdate.InstalledFirmwareVersion))
			{
				firmwareUpdate = maxFirmwareUpdate;
			} //if ((maxFirmwareUpdate != null) && ...)

			return firmwareUpdate;
		} //FilterFirmwareUpdateBll4


		/// <summary>
		/// Script variant: without version information there is no prefix to match, so null is
		/// returned.
		/// </summary>
		private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, ScriptPackageVersionInfo srcriptVersionInfo, bool useDirectoryVersion)
		{
			FirmwareUpdate firmwareUpdate = null;
			if (srcriptVersionInfo != null)
			{
				firmwareUpdate = this.FilterFirmwareUpdateBll4(fus, srcriptVersionInfo.PackagePrefix, "p70", useDirectoryVersion);
			} //if (srcriptVersionInfo != null)

			return firmwareUpdate;
		} //FilterFirmwareUpdateBll4


		/// <summary>
		/// Same selection as the extension-only overload, but the file name must also start with
		/// the prefix, case-insensitive.
		/// </summary>
		private FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, string filePrefix, string fileExtension, bool useDirectoryVersion)
		{
			FirmwareUpdate firmwareUpdate = null;

			FirmwareUpdate maxFirmwareUpdate = null;
			foreach (FirmwareUpdate fu in fus)
			{
				if (fu.FileName.StartsWith(filePrefix, StringComparison.OrdinalIgnoreCase) && fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
				{
					if (!useDirectoryVersion)
					{
						if (fu.FileVersion > fu.InstalledFirmwareVersion)
						{
							if ((maxFirmwareUpdate == null) || (fu.FileVersion > maxFirmwareUpdate.FileVersion))
							{
								maxFirmwareUpdate = fu;
							}
						} //if (fu.FileVersion > fu.InstalledFirmwareVersion)
					}
					else
					{
						if ((maxFirmwareUpdate == null) || (fu.FileVersion > maxFirmwareUpdate.FileVersion))
						{
							maxFirmwareUpdate = fu;
						}
					} //else of if (!useDirectoryVersion)
				} //if (fu.FileName.StartsWith(filePrefix, ...) && fu.FileName.EndsWith(fileExtension, ...))
			} //foreach (FirmwareUpdate fu in fus)
			if ((maxFirmwareUpdate != null) && (maxFirmwareUpdate.FileVersion != maxFirmwareUpdate.InstalledFirmwareVersion))
			{
				firmwareUpdate = maxFirmwareUpdate;
			} //if ((maxFirmwareUpdate != null) && ...)

			return firmwareUpdate;
		} //FilterFirmwareUpdateBll4


		/// <summary>
		/// The file must exist and pass the gate name and content checks, which use the SD804's
		/// bootloader version.
		/// </summary>
		private void UpdateFirmwareSD804(string fileName)
		{
			//
			// checks
			//
			if (String.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			} //if (String.IsNullOrEmpty(fileName))

			if (!File.Exists(fileName))
			{
				throw new FileNotFoundException("Firmware file not found", fileName);
			} //if (!File.Exists(fileName))

			//
			// check firmware file name
			//
			if (!this.IsFirmwareFileNameCorrectSD804(fileName))
			{
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
			} //if (!IsFirmwareFileNameCorrectSD804(fileName))

			if (!this.CanHandleFirmwareFileSD804(fileName))
			{
				throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
			} //if (!CanHandleFirmwareFileSD804(fileName))

			//
			// perform update
			//
            
			this.UpdateFirmwareSD804Impl(this._theSD804Device, fileName);
			// The same file goes to the SD805 after the SD804. If the first update throws, the
			// second is not attempted; each update reruns the connect logic and reapplies the
			// config, so that happens twice.
			this.UpdateFirmwareSD804Impl(this._theSD805Device, fileName);
        } //UpdateFirmwareSD804


		/// <summary>
		/// Address-based download from a parsed hex file. It enters boot mode, cycles the
		/// connection, enters boot mode again, writes 128-byte blocks with three attempts each,
		/// exits boot mode, reconnects and reapplies the config. Notifications and the final state
		/// handling follow the same pattern as the KD Duo path.
		/// </summary>
		private void UpdateFirmwareSD804Impl(KeyDetectorGate theSD804Device, string fileName)
		{
            if (theSD804Device == null)
            {
                throw new ArgumentNullException("theSD804Device");
            } //if (theSD804Device == null)

			Trace.Write("TicketReaderFamilyDeviceSO.UpdateFirmwareImpl() entered", TraceLevel.Verbose, TraceGroup);
			DeviceHelper.TraceDeviceVersionInfo(theSD804Device, TraceLevel.Info, TraceGroup, "CDL");
			Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, TraceGroup);

			lock (this._theEvolisDevice.Synchronizer)
			{
				try
				{
					//
					// read hex file
					// 

					this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100.0));
					Thread.Sleep(100); // wait for time to display dialogue or tray icon


					//
					// try to read firmware from file
					//

					FirmwareHexFile hexFile = null;
					// The hex file is parsed before the reader is touched, so a bad file fails
					// with FirmwareDownloadFailed while the reader is still in normal mode.
					try
					{
						hexFile = new FirmwareHexFile(fileName);
					} //try
					catch (Exception ex)
					{
						Trace.WriteException(String.Format("Error interpreting firmware file: '{0}'", fileName), ex, TraceGroup);
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					} //catch (Exception ex)


					//
					// enter boot
					//

					try
					{
						// The first EnterBoot may fail while the reader switches modes, so its
						// error is ignored; the reconnect and second EnterBoot below must succeed.
						theSD804Device.EnterBoot();
					} //try
					catch (Exception)
					{
					} //catch (Exception)

					//
					// reconnect
					//

					try
					{
						Thread.Sleep(1000);
						theSD804Device.Disconnect();
						Thread.Sleep(1000);
						// Reconnects with up to 20 attempts, then waits two seconds before the
						// second EnterBoot.
						this.ReconnectForDownloadSD804(theSD804Device);
						Thread.Sleep(2000);
					} //try
					catch (Exception ex)
					{
						Trace.WriteException("Reconnect error during firmware update!", ex, TraceGroup);
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					} //catch (Exception ex)

					//
					// enter boot
					//

					try
					{
						// A failure of this second EnterBoot aborts the update.
						theSD804Device.EnterBoot();
					} //try
					catch (Exception ex)
					{
						Trace.WriteException("Error during second 'EnterBoot' of firmware update!", ex, TraceGroup);
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					} //catch (Exception ex)

					//
					// update
					//

					try
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 0.0));

						int progressPercent = -1;
						// Blocks are 128 bytes, and the last one is cut to what remains: start 0
						// and end 300 gives blocks of 128, 128 and 44. Once shortened, count stays
						// shortened, but only the final block is affected.
						int count = 128;
						int addr = hexFile.StartAddress;
						while (addr < hexFile.EndAddress)
						{
							if ((addr + count) > hexFile.EndAddress)
							{
								count = hexFile.EndAddress - addr;
							}
							
							bool retrySucceeded = false;
							int retry = 3;
							// Each block gets up to three attempts. retry drops before each try,
							// so the third failure is rethrown and becomes FirmwareDownloadFailed.
							do
							{
								try
								{
									retry--;
									theSD804Device.LoadBootData(addr, hexFile.Buffer, count);
									retrySucceeded = true;
									// Progress uses the block's start address, so the first block
									// reports 0 and the last reported value stays below 100 until
									// the finally sends 100; with start 0 and end 300, the blocks
									// report 0, 43 and 85.
									int newProgressPercent = Convert.ToInt32(Math.Round(Convert.ToDecimal(addr - hexFile.StartAddress) /
																						Convert.ToDecimal(hexFile.EndAddress - hexFile.StartAddress) *
																						100, 0));
									if (newProgressPercent != progressPercent)
									{
										progressPercent = newProgressPercent;
										this.OnNotifySent(
											new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download,
																		progressPercent));
									} //if (newProgressPercent != progressPercent)
								} // try
								catch
								{
									if (retry <= 0)
									{
										throw;
									}
								} // catch
							} while (!retrySucceeded);

							// Only advances after the block was written.
							addr += count;
						} //while
					} //try
					catch (Exception ex)
					{
						Trace.WriteException("Error during firmware update!", ex, TraceGroup);
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					} //catch (Exception ex)
					finally
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100.0));
					} //finally

					//
					// exit boot
					//

					try
					{
						// Leaves boot mode and waits one second before the reader is disconnected
						// and reconnected.
						theSD804Device.ExitBoot();
						Thread.Sleep(1000);
					} //try
					catch (Exception ex)
					{
						Trace.WriteException("Error during 'ExitBoot' of firmware update!", ex, TraceGroup);
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					} //catch (Exception ex)

					//
					// reconnect
					//

					try
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0.0));

						theSD804Device.Disconnect();
						Thread.Sleep(1000);
						this.ReconnectForDownloadSD804(theSD804Device);
						Thread.Sleep(2000);

						// As in the KD Duo path, the connect logic runs again and the active
						// config is reapplied so the new firmware gets the permission table and
						// chip IDs.
						this.OnDeviceConnected();

						//
						// reapply the active configuration
						//
						DeviceConfig config = this.ActiveConfig;
						if (config != null)
						{
							this.ApplyConfig(config);
						} //if (config != null)

					} //try
					catch (Exception ex)
					{
						Trace.WriteException("Error during reconnect after firmware update!", ex, TraceGroup);
						throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
					} //catch (Exception ex)
					finally
					{
						this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100.0));
					} //finally
				} //try
				finally
				{
					// Sent even after a failure, including a hex file parse error.
					this.OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100.0));
					Thread.Sleep(100);
				} //finally

				//
				// set state
				//
				this.SetDeviceState(theSD804Device.DeviceState);
				// Runs only after a full success; the device state comes from the gate reader just
				// updated.
				this.SetPowerState(PowerState.Online);
				this.SetDeviceBusyState(DeviceBusyState.Idle);
			} //lock (this._theEvolisDevice.Synchronizer)

			Trace.Write("Firmware update OK!", TraceLevel.Info, TraceGroup);
			DeviceHelper.TraceDeviceVersionInfo(theSD804Device, TraceLevel.Info, TraceGroup, "CDL");
			Trace.Write("TicketReaderFamilyDeviceSO.UpdateFirmwareImpl() finished", TraceLevel.Verbose, TraceGroup);
		} //UpdateFirmwareSD804Impl


        /// <summary>
        /// Tries Connect up to ReconnectRetryDownload times, stopping at the first success. Only
        /// DeviceExceptions are retried, each followed by a one-second pause; the last one is
        /// rethrown. Other exception types propagate at once.
        /// </summary>
        private void ReconnectForDownloadSD804(KeyDetectorGate theSD804Device)
        {
			for (int retry = ReconnectRetryDownload; retry > 0; retry--)
			{
				try
				{
					theSD804Device.Connect();
				}
				catch (DeviceException)
				{
                    Thread.Sleep(1000);
					// On the final attempt the pause has already happened before the rethrow.
					if (retry <= 1)
					{
						throw;
					}
                    continue;
				}
                break;
			} //for (...)
        } //ReconnectForDownloadSD804

        #endregion - CreateFirmwareFileNameFilter & IsFirmwareFileNameCorrect & CanHandleFirmwareFile & IUpdatable-impl -

	} //EvolisPrinterDeviceSO
} //TorvoZo.Oss.Devices
