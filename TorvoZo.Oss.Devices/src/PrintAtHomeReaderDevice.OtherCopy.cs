using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Client side of the reader. Calls go to the attached PrintAtHomeReaderDeviceSO after a state
	/// check, and the service object's events are raised again with this device as source.
	/// </summary>
	public class PrintAtHomeReaderDevice : ClientDevice, IPrintAtHomeReaderDevice
	{
		#region class constructors

		/// <summary>Initializes a new instance of the <see cref="PrintAtHomeReaderDevice"/> class.</summary>
		public PrintAtHomeReaderDevice()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="PrintAtHomeReaderDevice"/> class.</summary>
		/// <param name="config">Configuration of the device.</param>
		/// <exception cref="System.ArgumentNullException">Parameter <em>config</em> must not be null!</exception>
		public PrintAtHomeReaderDevice(PrintAtHomeReaderConfig config)
		{
			// Name is taken from the configuration, so config must be set before anything else.
			if (config == null) { throw new System.ArgumentNullException("config"); }

			this.Configuration = config;
			this.Name = config.Name;
		}
		/// <summary>Creates the default configuration for the device.</summary>
		/// <returns>Default configuration.</returns>
		protected override DeviceConfig CreateDefaultConfig()
		{
			return new PrintAtHomeReaderConfig();
		}

		/// <summary>Releases the unmanaged resources used by the device and optionally releases the managed resources.</summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Execute only once
				if (this.Disposed == false)
				{
					// Dispose only managed resources (all referenced types) 
					if (disposing)
					{
						// Shutdown runs only on the first explicit dispose. base.Dispose runs in
						// finally even if Shutdown throws.
						this.Shutdown();
					}
				}
			}
			finally
			{
				// dispose base
				base.Dispose(disposing);
			}
		}

		#endregion

		#region creation of related types

		/// <summary>Creates device specific service object.</summary>
		/// <param name="comm">Communication used by the service object.</param>
		/// <param name="config">Configuration of the device.</param>
		/// <returns>The device service object.</returns>
		public override DeviceSO CreateServiceObject(TorvoZo.Communications.Communication comm, DeviceConfig config)
		{
			// Each call creates a new service object on the given communication.
			return new PrintAtHomeReaderDeviceSO(comm);
		}

		/// <summary>Gets the attached device service object.</summary>
		private PrintAtHomeReaderDeviceSO SO
		{
			// The cast holds while attached, because OnDeviceAttach accepts only
			// PrintAtHomeReaderDeviceSO.
			get { return (PrintAtHomeReaderDeviceSO)this.DeviceSO; }
		}
		#endregion

		#region IClientDevice Members

		/// <summary>Called when the device is attached to a device service object.</summary>
		/// <param name="deviceSO">Service object that should be attached.</param>
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		protected override void OnDeviceAttach(DeviceSO deviceSO)
		{
			if (deviceSO == null) { throw new ArgumentNullException("deviceSO"); }
			// The type is checked before base attach, so a service object of another type is never
			// attached.
			if ((deviceSO is PrintAtHomeReaderDeviceSO) == false) { throw new System.InvalidOperationException("Wrong device type, must be of type 'PrintAtHomeReaderDeviceSO'"); }

			// call base
			base.OnDeviceAttach(deviceSO);

			// subscribe to events
			PrintAtHomeReaderDeviceSO o = (PrintAtHomeReaderDeviceSO)deviceSO;
			// Handlers are subscribed after base attach has succeeded.
			o.TicketDetected += new System.EventHandler<TicketDetectedEventArgs>(this.DeviceSO_TicketDetected);
			o.DataCarrierRead += new System.EventHandler<DataCarrierReadEventArgs>(this.DeviceSO_DataCarrierRead);
		}

		/// <summary>Called when the device is detached from a device service object.</summary>
		/// <param name="deviceSO">Service object that should be attached.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		protected override void OnDeviceDetach(DeviceSO deviceSO)
		{
			if (deviceSO == null) { throw new ArgumentNullException("deviceSO"); }
			if ((deviceSO is PrintAtHomeReaderDeviceSO) == false) { throw new System.InvalidOperationException("Wrong device type, must be of type 'PrintAtHomeReaderDeviceSO'"); }

			// unsubscribe from eventss
			PrintAtHomeReaderDeviceSO o = (PrintAtHomeReaderDeviceSO)deviceSO;
			// Removing a new delegate instance works because delegates compare equal by target and
			// method. Unsubscribing happens before base detach, the reverse of the attach order.
			o.TicketDetected -= new System.EventHandler<TicketDetectedEventArgs>(this.DeviceSO_TicketDetected);
			o.DataCarrierRead -= new System.EventHandler<DataCarrierReadEventArgs>(this.DeviceSO_DataCarrierRead);

			// call base
			base.OnDeviceDetach(deviceSO);
		}
		#endregion

		#region IDataCarrierReader Members		

		/// <summary>Determines the read position of tickets of type <i>ticketMediaType</i> for a single read (one data carrier).</summary>
		/// <param name="ticketMediaType">A type which defines a ticket media.</param>
		/// <returns>
		/// Array of read positions in priority order for single read.
		/// </returns>
		/// <remarks>
		/// The read position is determined based on the current device configuration and available information.
		/// <example>
		/// If ticketMediaType is set to None, then it is assumed that manual handling of the ticket has been done.
		/// Only ticket infeed has been initiated. The ticket infeed position is returned as ReadWritePosition array.
		/// </example>
		/// <para>Currently no real use-cases exist where the ticket media should be disregarded for reading the carrier ID.</para>
		/// </remarks>
		public TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
		{
			// check state
			this.CheckInitialized();

			// This needs only initialization, unlike the read methods, which require a claim.
			return this.SO.DetermineSingleReadPosition(ticketMediaType);

		}

		/// <summary>
		/// Feeds a ticket and tries to reads data carrier on specific position /<i>antenna</i> (ticket in transport).
		/// </summary>
		/// <param name="feedParams">Feeding parameters.</param>
		/// <param name="readParams">Data carrier reading parameters.</param>
		/// <param name="timeout">Timeout in [ms] used for feed and read operations.</param>
		/// <returns>Retrieved data carrier result.</returns>
		/// <remarks>
		/// <para>Use this method to pick up and read data carriers, e.g. magnetic tape tickets. Typically this method should
		/// be used for the first read and in cases where data carrier detection is used.</para>
		/// </remarks>
		public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
		{
			// check state
			this.CheckClaimed();

			return this.SO.ReadDataCarrier(feedParams, readParams, timeout);

		}

		/// <summary>Tries to reads data carrier on specific position /<i>antenna</i> (ticket in transport).</summary>
		/// <param name="readParams">Data carrier reading parameters.</param>
		/// <param name="timeout">Timeout in [ms] used for feed and read operations.</param>
		/// <returns>
		/// Retrieved data carrier result.
		/// </returns>
		/// <remarks>
		/// <para>Use this method to read data carriers which should not be feeded, e.g. RFID tickets. Typically this
		/// method should be used when data carrier detection is not used.</para>
		/// </remarks>
		public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
		{
			// check state
			this.CheckClaimed();

			return this.SO.ReadDataCarrier(readParams, timeout);
		}

		/// <summary>Detects whether the data carrier is on specific position/<i>antenna</i>, or not.</summary>
		public bool IsDataCarrierPresent(TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition antenna)
		{
			// check state
			this.CheckClaimed();

			return this.SO.IsDataCarrierPresent(antenna);
		}

		/// <summary>
		/// Data carrier read event.
		/// </summary>
		public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;

		/// <summary>
		/// Raises the <see cref="DataCarrierRead"/> event.
		/// </summary>
		/// <param name="args">Specifies data carrier read event arguments.</param>
		protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
		{
			// With no handlers, the event is dropped.
			if (this.DataCarrierRead != null)
			{
				this.DataCarrierRead(this, args);
			}
		}

		private void DeviceSO_DataCarrierRead(object sender, DataCarrierReadEventArgs args)
		{
			this.OnDataCarrierRead(args);
		}

		#endregion

		#region IDataCarrierReaderAsync

		/// <summary>Starts asynchronous operation for reading a ticket.</summary>
		/// <param name="feedParams">Feeding parameters.</param>
		/// <param name="readParams">Data carrier reading parameters.</param>
		/// <returns>
		/// Invocation context for EndOperation callback, or NULL if no operations were started.
		/// </returns>
		/// <remarks>
		/// EndOperation should be called in the EventHandler routine of TicketDetectedEvent to stop operations.
		/// </remarks>
		public System.IAsyncResult StartReadTicket(
			TicketFeedParams feedParams,
			DataCarrierReadParams readParams)
		{
			// Starting a read requires a claim. Stopping and querying need only initialization.
			this.CheckClaimed();
			return this.SO.StartReadTicket(feedParams, readParams);
		}

		/// <summary>Cancels all asynchronous operations immediately.</summary>
		/// <remarks>
		/// Stop all running operations and waiting in a queue.
		/// </remarks>
		public void StopReadTicket()
		{
			this.CheckInitialized();
			// StopReadTicket can stop operations without the caller holding the claim.
			this.SO.StopReadTicket();
		}

		/// <summary>Gets the current asynchronous read ticket operation.</summary>
		/// <value>
		/// The asynchronous operation.
		/// </value>
		/// <remarks>
		/// Can be used to obtain information details about current asynchronous read ticket operation
		/// through AsyncResultsInfo.
		/// </remarks>
		public System.IAsyncResult ReadTicketAsyncOperation
		{
			get
			{
				this.CheckInitialized();
				return this.SO.ReadTicketAsyncOperation;
			}
		}

		#endregion

		#region ITicketDetector members

		/// <summary>Gets the name of the para-serial communication port.</summary>
		/// <value>The name of the communication port.</value>
		/// <remarks>The port name datatype is a string type (for example, "COM1").</remarks>
		public override string PortName
		{
			// The cast throws if Configuration is of another type. Both the config constructor and
			// CreateDefaultConfig supply a PrintAtHomeReaderConfig.
			get { return ((PrintAtHomeReaderConfig)this.Configuration).PortName; }
		}

		/// <summary>
		/// A ticket has been detected event.
		/// </summary>
		public event EventHandler<TicketDetectedEventArgs> TicketDetected;

		private void DeviceSO_TicketDetected(object sender, TicketDetectedEventArgs args)
		{
			this.OnTicketDetected(args);
		}
		/// <summary>
		/// Raises the <see cref="TicketDetected"/> event.
		/// </summary>
		/// <param name="args">Specifies ticket detection event argumnet.</param>
		protected virtual void OnTicketDetected(TicketDetectedEventArgs args)
		{
			// The args instance is changed so handlers see this client device rather than the
			// service object as Device.
			args.Device = this;
			EventsHelper.Fire(this.TicketDetected, this, args);
		}
		#endregion

		#region ITicketDetectorDevice members

		/// <summary>Activates the device for ticket detection.</summary>
		public void Activate()
		{
			this.CheckClaimed();

			this.SO.Activate();
		}

		/// <summary>Deactivates the device for ticket detection.</summary>
		public void Deactivate()
		{
			this.CheckClaimed();

			this.SO.Deactivate();
		}

		/// <summary>Determines whether the device is activated for ticket detection.</summary>
		/// <returns>
		/// <b>true</b> if device is activated, otherwise <b>false</b>.
		/// </returns>
		public bool IsActivated()
		{
			this.CheckClaimed();

			return this.SO.IsActivated();
		}

		/// <summary>Gets the tickets currently under the detector.</summary>
		/// <returns>
		/// Positions of the inserted tickets.
		/// </returns>
		public List<TicketPosition> GetInsertedTickets()
		{
			this.CheckClaimed();

			return this.SO.GetInsertedTickets();
		}
		#endregion
	}
}
