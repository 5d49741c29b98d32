using FileIO = System.IO.File;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using TorvoZo.Communications;
using TorvoZo.Common.Trace;
using TorvoZo.Common.Workaround;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoZo.Oss.DataCarriers;
using System.Drawing;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Base class for OPOS compliant devices
	/// </summary>
	public abstract class OposDevice : ClientDevice,
		IThermoPrinter, IThermoEraser, IThermoHead, ITicketPrinter,
		ITicketEraser, ITicketPositioner, ITicketProducer, ITicketPrinterDevice,
		IDataCarrierReader, IDataCarrierWriter, ITicketPrinter2, IUpdatable,
        IRFIDReader, IBll4Configurator
    {
        /// <summary>
        /// This event is raised after data carrier was read successful
        /// </summary>
        public event EventHandler<TorvoZo.Oss.Devices.DataCarrierReadEventArgs> DataCarrierRead;
        /// <summary>
        /// This event is raised after data carrier was written successful
        /// </summary>
        public event EventHandler<DataCarrierWriteEventArgs> DataCarrierWritten;
        /// <summary>
		/// This event is raised regularly while updating the firmware. 
		/// </summary>
		public event EventHandler<FirmwareUpdateChangedEventArgs> FirmwareUpdateChanged;

		protected OposDevice()
		{
		}

		#region Dispose Pattern
		/// <summary>
		/// Releases the resources used by this device instance
		/// </summary>
		/// <param name="disposing">when true, this method has been called by a direct or indirect call to Dispose(). 
		/// When false, this method has been called by the runtime from inside the finalizer.</param>
		protected override void Dispose(bool disposing)
		{
			// Shutdown runs only on an explicit Dispose and only the first time. It is skipped on
			// the finalizer path, where other managed objects may already be finalized.
			// base.Dispose is in finally, so it still runs if Shutdown throws.
			try
			{
				if ( !this.Disposed )
				{
					if ( disposing )
					{
						// dispose managed ressources here ! 
						// (this method is called by Dispose())
						this.Shutdown();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		/// <summary>
		/// The cast is redone on every access. It throws InvalidCastException if DeviceSO is some
		/// other type and yields null if DeviceSO is null. OnDeviceAttach rejects anything but
		/// OposDeviceSO.
		/// </summary>
		protected OposDeviceSO SO
		{
			get { return (OposDeviceSO)this.DeviceSO; }
		}
        
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]        
		protected override void OnDeviceAttach(DeviceSO deviceSO)
		{
			// Both checks run before base.OnDeviceAttach, so a null or wrongly typed service
			// object never reaches the base class.
			if ( deviceSO == null)
				throw new ArgumentNullException("deviceSO");

			if ( !(deviceSO is OposDeviceSO))
				throw new InvalidOperationException("Wrong device type, must be of type 'OposDeviceSO'");

			base.OnDeviceAttach(deviceSO);
			OposDeviceSO svo = (OposDeviceSO)deviceSO;
			svo.DataCarrierRead += this.DeviceSO_DataCarrierRead;
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		protected override void OnDeviceDetach(DeviceSO deviceSO)
		{
			// The object is validated the same way as on attach, and before the base class
			// detaches anything.
			if (deviceSO == null)
				throw new ArgumentNullException("deviceSO");

			if ( !(deviceSO is OposDeviceSO))
				throw new InvalidOperationException("Wrong device type, must be of type 'OposDeviceSO'");

			OposDeviceSO svo = (OposDeviceSO)deviceSO;		
			svo.DataCarrierRead -= this.DeviceSO_DataCarrierRead;
			base.OnDeviceDetach(deviceSO);
		}

		protected override void OnDeviceClaimed()
		{
			base.OnDeviceClaimed();
		}

		protected override void OnDeviceReleased()
		{
			base.OnDeviceReleased();
		}
		
        /// <summary>
        /// Re-raises the service object's event with this device as sender, so subscribers never
        /// see the service object.
        /// </summary>
        private void DeviceSO_DataCarrierRead(object sender, TorvoZo.Oss.Devices.DataCarrierReadEventArgs args)
        {
            this.OnDataCarrierRead(args);
        }

        /// <summary>
        /// Same forwarding as for reads, with this device as sender.
        /// </summary>
        private void DeviceSO_DataCarrierWritten(object sender, DataCarrierWriteEventArgs args)
        {
            this.OnDataCarrierWritten(args);
        }

        /// <summary>
        /// Determines the antenna position that makes possible to write a single data carrier with no table or queue.
        /// </summary>
        /// <param name="ticketMediaType">The type of the ticket (in queue if any)</param>
        /// <returns>An amount of ReadWritePosition that describes antennas on which the data carrier could be read/written</returns>
        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
        {
            // This query needs only an initialized device, not a claim, unlike the read and write
            // calls below.
            this.CheckInitialized();
            return this.SO.DetermineSingleReadPosition(ticketMediaType);
        }

        /// <summary>
        /// Reads the ticket in the specified position, which is automatically opened. 
        /// This method returns the result and raises the DataCarrierRead event.
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="feedParams">Describes how to open the ticket before reading</param>
        /// <param name="readParams">Describes the desired type of ticket content</param>        
        /// <param name="timeout">The time in milliseconds within the ticket must been read</param>
        /// <returns>The content of the ticket</returns>
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            // The claim is checked before the service object is touched, so an unclaimed device
            // throws without any I/O.
            this.CheckClaimed();
            return this.SO.ReadDataCarrier(feedParams, readParams, timeout);
        }

        /// <summary>
        /// Reads the ticket in the specified position, which is automatically opened. 
        /// This method returns the result and raises the DataCarrierRead event.
        /// </summary>
        /// <param name="readParams">Describes the desired type of ticket content</param>        
        /// <param name="timeout">The time in milliseconds within the ticket must been read</param>
        /// <returns>The content of the ticket</returns>
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            this.CheckClaimed();
            return this.SO.ReadDataCarrier(readParams, timeout);
        }

        /// <summary>
        /// Checks whether a data carrier is present on the given antenna.
        /// </summary>
        /// <param name="antenna">The antenna to check.</param>
        /// <returns>True, if there is data carrier present in the read/write area of the given antenna, otherwise false.</returns>
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            this.CheckClaimed();
            return this.SO.IsDataCarrierPresent(antenna);
        }

        /// <summary>
        /// Virtual so derived devices can act on a completed read. With no subscribers nothing is
        /// raised.
        /// </summary>
        protected virtual void OnDataCarrierRead(TorvoZo.Oss.Devices.DataCarrierReadEventArgs args)
        {
            if (null != this.DataCarrierRead)
                this.DataCarrierRead(this, args);
        }

        /// <summary>
        /// Writes physical card data in the specified position, which is automatically opened.
        /// This method raises the 'DataCarrierWritten' event.
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="dataCarrier">Describes the desired type of ticket content</param>        
        public void WriteDataCarrier(DataCarrier dataCarrier)
        {
            this.CheckClaimed();
            this.SO.WriteDataCarrier(dataCarrier);
        }

        /// <summary>
        /// Writes physical card data in the specified position, which is automatically opened.
        /// Allows special parameter settings. This method raises the 'DataCarrierWritten' event.
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="dataCarrier">Describes the desired type of ticket content</param>        
        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            this.CheckClaimed();
            this.SO.WriteDataCarrier(dataCarrier, writeParams);
        }

        /// <summary>
        /// Same pattern as OnDataCarrierRead. Nothing is raised when no handler is attached.
        /// </summary>
        protected virtual void OnDataCarrierWritten(DataCarrierWriteEventArgs args)
        {
            if (null != this.DataCarrierWritten)
                this.DataCarrierWritten(this, args);
        }

        /// <summary>
        /// Prints the given imprint on a ticket
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="imprint">The ticket imprint</param>
        /// <param name="printParams">Further ticket printing arguments</param>
        public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
        {
            // The bitmap is handed to the service object. This wrapper neither copies nor disposes
            // it, so the caller keeps ownership.
            this.CheckClaimed();
            this.SO.PrintTicket(imprint, printParams);
        }

        /// <summary>
        /// Prints a test pattern on a ticket
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="printParams">Ticket printing arguments and adjustments</param>
        public void PrintTestCard(TicketTestCardParams printParams)
        {
            this.CheckClaimed();
            this.SO.PrintTestCard(printParams);
        }

        /// <summary>
        /// Clear the ticket print buffer
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void ClearPrintBuffer()
        {
            this.CheckClaimed();
            this.SO.ClearPrintBuffer();
        }

        /// <summary>
        /// Updates the print buffer without printing
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="imprint">The image to be printed</param>
        public void UpdatePrintBuffer(Bitmap imprint)
        {
            // Same ownership as PrintTicket(Bitmap, ...): the caller keeps and disposes the
            // bitmap.
            this.CheckClaimed();
            this.SO.UpdatePrintBuffer(imprint);
        }

        /// <summary>
        /// Prints an image that is already in the print buffer
        ///
        /// Information:        Alternative print prametrisation are supported only for
        ///                     devices of two varias of a SDI printer packet (SDI2, SDI1200XS). 
        ///                     In other cases the stendard parametrisation is valid.
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="printParams">Alternative printer parametrs, in case if your device suport these parameters</param>
        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
        {
            this.CheckClaimed();
            // Prints whatever the print buffer holds, so UpdatePrintBuffer must have loaded an
            // image first. A preceding ClearPrintBuffer leaves it empty.
            return this.SO.PrintTicket(printParams);
        }
        
        /// <summary>
        /// Describes the capabilities of the underlying ticket printer
        /// </summary>
        public TicketPrinterCapabilities TicketPrinterCapabilities
        {
            // Every read rechecks initialization and asks the service object again. Nothing is
            // cached here.
            get 
			{
                this.CheckInitialized();
                return this.SO.TicketPrinterCapabilities;
			}
        }

        /// <summary>
        /// Erases an thermo printed ticket       
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="eraseParams">Variables needed for ticket erase</param>
        public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
        {
            this.CheckClaimed();
            return this.SO.EraseTicket(eraseParams);
        }

        /// <summary>
        /// Describes all available ticket positions
        /// </summary>
        public TicketPosition[] AvailablePositions
        {
            get 
            {
                this.CheckInitialized();
                return this.SO.AvailablePositions;
            }
        }

        /// <summary>
        /// Defines the default position for ticket eject
        /// </summary>
        public TicketPosition DefaultEjectPosition
        {
            get 
			{
                this.CheckInitialized();
                return this.SO.DefaultEjectPosition;
			}
        }

        /// <summary>
        /// Feeds a ticket into the specified position. If necessary, the suitable different 
        /// direction parts are closed beforehand.
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="source">Position to feed the ticket to</param>
        public void Feed(TicketPosition source)
        {
            this.CheckClaimed();
            this.SO.Feed(source);
        }

        /// <summary>
        /// Feeds a ticket into the specified position. If necessary, the suitable different 
        /// direction parts are closed beforehand.
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="source">Position to feed the ticket to</param>
        /// <param name="timeout">The time in milliseconds in that the feed action must been finish</param>
        public void Feed(TicketPosition source, int timeout)
        {
            this.CheckClaimed();
            this.SO.Feed(source, timeout);
        }

        /// <summary>
        /// Feeds a ticket into the specified position. If necessary, the suitable different 
        /// direction parts are closed beforehand.
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="feedParams">Confuguration for the feed action</param>
        public void Feed(TicketFeedParams feedParams)
        {
            this.CheckClaimed();
            this.SO.Feed(feedParams);
        }

        /// <summary>
        /// Ejects a ticket into the default ticket position.
        /// </summary>
        /// <remarks>
        /// In case the device has sensors, it must be ensured that ticket
        /// has left its position. Does nothing if no ticket is present.
        /// </remarks>
        public void Eject()
        {
            this.CheckClaimed();
            this.SO.Eject();
        }

        /// <summary>
        /// Ejects a ticket into the specified position.
        /// </summary>
        /// <remarks>
        /// In case the device has sensors, it must be ensured that ticket
        /// has left its position. Does nothing if no ticket is present.
        /// </remarks>
        public void Eject(TicketPosition destination)
        {
            this.CheckClaimed();
            this.SO.Eject(destination);
        }

        /// <summary>
        /// Ejects a ticket into defined position (additional params)
        /// </summary>
        /// <remarks>
        /// In case the device has sensors, it must be ensured that ticket
        /// has left its position. Does nothing if no ticket is present.
        /// </remarks>
        public void Eject(TicketEjectParams ejectParams)
        {
            this.CheckClaimed();
            this.SO.Eject(ejectParams);
        }

        /// <summary>
        /// Checks if a ticket is present in the specified position.
        /// </summary>
        /// <param name="position">Position to be checked</param>
        /// <returns>True, if a ticket has been detected in the specified position</returns>
        public bool IsTicketInPosition(TicketPosition position)
        {
            this.CheckClaimed();
            // This overload checks only the claim, and every exception propagates.
            return this.SO.IsTicketInPosition(position);
        }

        /// <summary>
        /// Checks if a ticket is present in the specified position.
        /// </summary>
        /// <param name="position">Position to be checked</param>
        /// <param name="suppressException">True, if an exception should be supressed in case of error.</param>        
        /// <returns>True, if a ticket has been detected in the specified position</returns>
        public bool IsTicketInPosition(TicketPosition position, bool suppressException)
        {
            // Uses the stricter initialized, ready and claimed check. With suppressException true,
            // only DeviceException is swallowed and false is returned. Any other exception type
            // always propagates. The flag is also passed down to the service object.
            bool result = false;
            try
            {
                this.CheckInitializedAndReadyAndClaimed();
                result = this.SO.IsTicketInPosition(position, suppressException);
            }
            catch (DeviceException)
            {
                if (suppressException == false)
                    throw;
            }
            return result;
        }

        /// <summary>
        /// Checks if a ticket is present in one position of the defined postion list.
        /// </summary>
        /// <param name="positionList">List of positions to be checked</param>
        /// <param name="suppressException">True, if an exception should be supressed in case of error</param>
        /// <returns>True, if a ticket has been detected in the specified position</returns>
        public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
        {
            // Handled like the single-position overload. A false result means either no listed
            // position reported a ticket or an error was suppressed, and the two cannot be told
            // apart here.
            bool result = false;
            try
            {
                this.CheckInitializedAndReadyAndClaimed();
                result = this.SO.IsTicketInPosition(positionList, suppressException);
            }
            catch (DeviceException)
            {
                if (suppressException == false)
                    throw;
            }

            return result;
        }

        /// <summary>
        /// Describes which ticket position types are supported by the ticket printer device
        /// </summary>
        public TicketPosition[] SupportedTicketPositions
        {
            get 
			{
                this.CheckInitialized();
                return this.SO.SupportedTicketPositions;
			}
        }

        /// <summary>
        /// Tells whether the device is connected wirelessly.
        /// </summary>
		public bool IsWirelessConnection()
		{
            this.CheckInitialized();
			return this.SO.IsWirelessConnection();
		}

        /// <summary>
        /// The device's serial number.
        /// </summary>
        /// <remarks>
        /// In case this value cannot be determined, string.Empty is returned.
        /// </remarks>
		public string DeviceSerialNumber
		{
			get 
			{
				this.CheckInitialized();
				return this.SO.DeviceSerialNumber;
			}
		}

        /// <summary>
        /// The device's identification
        /// </summary>
        /// <remarks>
        /// In case this value cannot be determined, string.Empty is returned.
        /// </remarks>
		public string DeviceId
		{
			get 
			{
				this.CheckInitialized();
				return this.SO.DeviceId;
			}
		}

        /// <summary>
        /// Returns an amount of file filters of Firmware files for this device
        /// </summary>
		public FileFilterCollection CreateFirmwareFileNameFilter()
		{
			this.CheckInitialized();
			return this.SO.CreateFirmwareFileNameFilter();
		}

        /// <summary>
        /// Checks if the given firmware filename is correct.
        /// </summary>
        /// <param name="fileName">The firmware filename to be checked</param>
        /// <returns>True, if the file's name is correct, otherwise false</returns>
		public bool IsFirmwareFileNameCorrect(string fileName)
		{
			this.CheckInitialized();
			return this.SO.IsFirmwareFileNameCorrect(fileName);
		}

        /// <summary>
        /// Checks if a firmware update file can be handled
        /// </summary>
        /// <param name="fileName">Name of the firmware update file</param>
        /// <returns>True, if the file can be used for updating the device, otherwise false</returns>
		public bool CanHandleFirmwareFile(string fileName)
		{
			this.CheckInitialized();
			return this.SO.CanHandleFirmwareFile(fileName);
		}

        /// <summary>
		/// Searches for updateable firmware files in the given directory with the given search options,
		/// and returns a collection of all found files.
		/// </summary>
		/// <param name="directoryName">Name of the directory to be searched in</param>
		/// <param name="searchOption">Flag describing whether to search local directory, or all subdirectories as well.</param>
		/// <returns>A collection of all found updateable firmware files</returns>
		public Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
		{
			// Firmware lookups require the device to be online as well as initialized. No claim is
			// checked.
			this.CheckInitialized();
			this.CheckOnline();
			return this.SO.CollectFirmwareUpdate(directoryName, searchOption);
		}

		/// <summary>
		/// Checks for firmware updates in binary firmware-files in the given directory.
		/// </summary>
		/// <param name="directory">Directory containing files.</param>
		/// <returns>Collection of updatable firmwares.</returns>
		public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
		{
			this.CheckInitialized();
			this.CheckOnline();
			return this.SO.CheckFirmwareUpdate(directory);
		}

		/// <summary>
		/// Checks for firmware updates in binary firmware-files in the given directory.
		/// </summary>
		/// <param name="directory">Directory containing files.</param>
		/// <param name="searchOption">Flag to specify if all subdirectries also should be searched</param>
		/// <returns>Collection of updatable firmwares.</returns>
		public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
		{
			this.CheckInitialized();
			this.CheckOnline();
			return this.SO.CheckFirmwareUpdate(directory, searchOption);
		}

        /// <summary>
        /// Checks for firmware updates in binary firmware-files in the given directory.
        /// </summary>
        /// <param name="directory">Directory containing files.</param>
        /// <param name="searchOption">Flag to specify if all subdirectries also should be searched</param>
        /// <param name="useDirectoryVersion">Flag to specify if version shall be taken from path</param>
        /// <returns>Collection of updatable firmwares.</returns>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption,
                                                              bool useDirectoryVersion)
        {
            this.CheckInitialized();
            this.CheckOnline();
            return this.SO.CheckFirmwareUpdate(directory, searchOption, useDirectoryVersion);
        }

        /// <summary>
        /// Updates the firmware of this device with the given <see cref="FirmwareUpdate" />.
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="firmwareUpdate">An updatable firmware object.</param>
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
            // Writing firmware requires a claim, unlike the Check and Collect lookups, which need
            // an initialized, online device.
            this.CheckClaimed();
            this.SO.UpdateFirmware(firmwareUpdate);
        }

        /// <summary>
        /// Updates the firmware of this device using a file on disk
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="fileName">Name of the file containing the new firmware binary</param>
        public void UpdateFirmware(string fileName)
        {
            this.CheckClaimed();
            // No file or name checks are made here. IsFirmwareFileNameCorrect and
            // CanHandleFirmwareFile are separate calls the caller makes beforehand.
            this.SO.UpdateFirmware(fileName);
        }

        /// <summary>
        /// Updates the firmware on the prterel from a file
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        /// <param name="fileName">Name of the file of the firmware file on hard disk</param>
        /// <param name="subDeviceId">ID of subdevice to be updated</param>
        public void UpdateFirmware(string fileName, int subDeviceId)
        {
            this.CheckClaimed();
            // The subDeviceId is forwarded unchecked. Its meaning is defined by the service
            // object.
            this.SO.UpdateFirmware(fileName, subDeviceId);
        }

		protected override void OnNotifySent(NotifySentEventArgs args)
		{
			// Base handling always runs first. Only download notifications are turned into
			// FirmwareUpdateChanged.
			base.OnNotifySent(args);
			if ( args is DownloadNotifyEventArgs )
			{
				var downloadArgs = (DownloadNotifyEventArgs)args;
                // The download state is converted by numeric value, so both enums must keep
                // matching values. A value with no counterpart becomes an undefined State without
                // any exception.
                var state = (FirmwareUpdateChangedEventArgs.State)downloadArgs.DownloadState;
				// The percentage is passed on unchanged.
				double percentage = downloadArgs.StatePercentage;
				var ea = new FirmwareUpdateChangedEventArgs(state, percentage);
				// Raised through EventsHelper.Fire rather than invoked directly, unlike the data
				// carrier events.
				EventsHelper.Fire(FirmwareUpdateChanged, this, ea);
			}
		}

        /// <summary>
        /// Returns the current warmup state as a percentage value (0-100)
        /// </summary>
        /// <returns>Warmup state in %</returns>
        /// <remarks>This functionality is optional. Some older ticket printers do not support this functionality.</remarks>
        public int WarmUpState
        {
            get
            {
                // Initialization suffices here, so the warm-up state can be polled without
                // claiming the device.
                this.CheckInitialized();
                return this.SO.WarmUpState;
             }
        }

        /// <summary>
        /// Returns the current warmup state 
        /// </summary>
        /// <returns>Warmup state</returns>
        public bool IsWarmUpEnabled()
        {
            this.CheckInitialized();
            return this.SO.IsWarmUpEnabled();
        }
        
        /// <summary>
        /// Sets the current warmup state 
        /// </summary>
        /// <returns>Warmup state</returns>
        public void SetWarmUpEnabled(bool enable)
        {
            // As with reading the state, only initialization is checked before the enable flag is
            // set.
            this.CheckInitialized();
            this.SO.SetWarmUpEnabled(enable);
        }

        /// <remarks>
        /// Device must be claimed, before calling this method.
        /// The ISO/DD 7810 standard doesn't prescribe a certain size for both panels. This
        /// variable is based on the C-size defined for credit cards. On this base the print
        /// and read/write areas can adjustable.        
        /// </remarks>
        public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
        {
            // The params array may be empty. It is forwarded exactly as given.
            this.CheckClaimed();
            this.SO.InitializeTicketProduction(prodParamsList);
        }

        /// <summary>
        /// Immediate ticket production
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void ProduceNow()
        {
            this.CheckClaimed();
            this.SO.ProduceNow();
        }

        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void FinalizeTicketProduction()
        {
            // Checked with CheckClaimedOnly rather than CheckClaimed, unlike the initialize and
            // produce steps.
            this.CheckClaimedOnly();
            this.SO.FinalizeTicketProduction();
        }

        /// <summary>
        /// Clears the complete permission table
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void ClearPermissionTable()
        {
            this.CheckClaimed(); 
        	this.SO.ClearPermissionTable(); 
        }
        
        /// <summary>
        /// Sets the permission table (for switching layers)
        /// </summary>
        /// <param name="table">Table with permissions for switching layers</param>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void SetPermissionTable(Bll4PermissionTable table)
        {
            this.CheckClaimed(); 
            this.SO.SetPermissionTable(table); 
        }
        
        /// <summary>
        /// Sends the permission table to the reader and stores the table inside the reader flash
        /// </summary>
        /// <param name="table">Table with permissions for switching layers</param>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void ApplyPermissionTable(Bll4PermissionTable table)
        {
            this.CheckClaimed(); 
        	this.SO.ApplyPermissionTable(table); 
        }

        /// <summary>
        /// Clears all chip codes
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void ClearChipIds()
        {
            this.CheckClaimed(); 
            this.SO.ClearChipIds(); 
        }
        
        /// <summary>
        /// Adds further chip codes
        /// </summary>
        /// <param name="chipIds">Chip codes to add</param>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void SetChipIds(params Int32[] chipIds)
        {
            // Because of params, SetChipIds() with no arguments is legal and forwards an empty
            // array.
            this.CheckClaimed(); 
            this.SO.SetChipIds(chipIds); 
        }

        /// <summary>
        /// Stores the chip code list inside the reader flash
        /// </summary>
        /// <param name="chipIds">Chip codes to store</param>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void ApplyChipIds(params Int32[] chipIds)
        {
            this.CheckClaimed(); 
            // Same params behaviour as SetChipIds: an empty call forwards an empty array.
            this.SO.ApplyChipIds(chipIds); 
        }

        /// <summary>
        /// Reads configuration records
        /// </summary>
        /// <returns>Configuration records</returns>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public List<Bll4ConfigRecord> GetConfigRecords()
        {
            this.CheckClaimed(); 
            return this.SO.GetConfigRecords(); 
        }
 
        /// <summary>
        /// Writes configuration records
        /// </summary>
        /// <param name="configRecords">Configuration records</param>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
        {
            this.CheckClaimed(); 
            this.SO.SetConfigRecords(configRecords); 
        }
 
        /// <summary>
        /// Clears configuration records
        /// </summary>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void ClearConfigRecords()
        {
            this.CheckClaimed(); 
            this.SO.ClearConfigRecords(); 
        }


		/// <summary>
		/// Returns the Bootloader hardware id
		/// </summary>
		public uint GetId()
		{
			// Only initialization is checked, so the id can be read without claiming the device.
			this.CheckInitialized();
			return this.SO.GetId();
		}

        /// <summary>
        /// Executes the given ISO command
        /// </summary>
        /// <param name="isoCommand">Command to execute</param>
        /// <returns>Response of the command</returns>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public byte[] SendIsoCommand(byte[] isoCommand)
        {
            this.CheckClaimed(); 
            // The command bytes go to the service object unchanged, and its response is returned
            // as is.
            return this.SO.SendIsoCommand(isoCommand); 
        }
        
        /// <summary>
        /// Reads the transaction counter from the card inside the electrical contacts
        /// Selects the Public Directory
        /// </summary>
        /// <param name="antenna">Electrical contacts or contactless antenna</param>
        /// <returns>Transaction counter</returns>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
        {
            this.CheckClaimed(); 
            return this.SO.ReadTransactionCounter(antenna); 
        }
        
        /// <summary>
        /// Reads the card reference number (STL layer) from the card inside the electrical contacts
        /// Selects the Public Directory
        /// </summary>
        /// <param name="antenna">Electrical contacts or contactless antenna</param>
        /// <param name="options">Read options: Which STL layer shall be read</param>
        /// <returns>Card reference number</returns>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
        {
            this.CheckClaimed(); 
            return this.SO.ReadOnlineId(antenna, options); 
        }
        
        /// <summary>
        /// Reads the BLL4 directory of the card
        /// If a card is inside the electrical contacts and one inside the contactless area, 
        /// the contactless need to be selected and the electrical contacts are ignored
        /// In that case the data of the other card are read
        /// </summary>
        /// <param name="antenna">Which antenna shall be read, usallay ReadUnit.RWD</param>
        /// <param name="options">Options: Which transaction counter/ online id shall be read</param>
        /// <returns>Directory</returns>
        /// <remarks>This function is not supported by reader or card operating in legacy mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options)
        {
            this.CheckClaimed(); 
            return this.SO.ReadCardData(antenna, options); 
        }

        /// <summary>
        /// Reads the schlieren information from the card inside the electrical contacts AND the one inside the contactless area
        /// If only one card is placed, omit the other
        /// /// </summary>
        /// <param name="cardDatas">Card per Antenna Map. Reader in electrical contacts also Motion/RDT modules</param>
        /// <returns>Card data per antenna</returns>
        /// <remarks>This function is not supported by reader or card operating in legacy mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public PhysicalCardDataCollection ReadCardData(
  			PhysicalCardDataCollection cardDatas)
        {
            this.CheckClaimed(); 
        	return this.SO.ReadCardData(cardDatas); 
        }

        /// <summary>
        /// Reads the card free space directory
        /// </summary>
        /// <param name="chipId">This chip id needs to stand inside the directory</param>
        /// <param name="serialNumber">This serial number needs to stand inside the directory</param>
        /// <param name="readUnit">Where the card sits: Electrical contacts or contactless area (RFID)</param>
        /// <returns>Card free space directory</returns>
        /// <remarks>This function is only supported for legacy card operating mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(uint chipId, 
            ulong serialNumber, Bll4.ReadUnit readUnit)
        {
            this.CheckClaimed(); 
            // In legacy free-space mode, the directory read here is the one later passed to
            // ReadFreeSpaceLayer, WriteLayer, CreateLayer and DeleteLayer.
            return this.SO.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit); 
        }

        /// <summary>
        /// Reads a free space layer
        /// </summary>
        /// <param name="directory">Directory <see cref="ReadFreeSpaceDirectory"/></param>
        /// <param name="directoryEntry">Information from the directory about the layer to read</param>
        /// <returns>Free Space Layer</returns>
        /// <remarks>This function is only supported for legacy card operating mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry)
        {
            this.CheckClaimed(); 
            // The directory entry must come from the same directory object passed alongside it.
            return this.SO.ReadFreeSpaceLayer(directory, directoryEntry); 
        }
        
        /// <summary>
        /// Writes a free space layer
        /// </summary>
        /// <param name="directory">Directory <see cref="ReadFreeSpaceDirectory"/></param>
        /// <param name="directoryFlags">Directory flags, use values from entry or 0 for new entries</param>
        /// <param name="layerNumber">Number of the layer to write</param>
        /// <param name="expirationDate">Layer expire date</param>
        /// <param name="layerData">Free space data (e.g. 4x32 bytes</param>
        /// <remarks>This function is only supported for legacy card operating mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
       public void WriteLayer(Bll4.FreeSpaceDirectory directory, 
            byte directoryFlags, int layerNumber, System.Nullable<Date> expirationDate, byte[] layerData)
       {
            this.CheckClaimed(); 
            // A null expiration date is forwarded as null. layerData is passed without a length
            // check here.
            this.SO.WriteLayer(directory, directoryFlags, layerNumber, expirationDate, layerData); 
        }

        /// <summary>
        /// Creates a free space layer <see cref="ReadFreeSpaceDirectory"/>
        /// </summary>
        /// <param name="directory">Directory</param>
        /// <param name="directoryFlags">Directory flags, use values from entry or 0 for new entries</param>
        /// <param name="expirationDate">Layer expire date</param>
        /// <param name="layerData">Free space data (e.g. 4x32 bytes</param>
        /// <returns>Number of the new layer</returns>
        /// <remarks>This function is only supported for legacy card operating mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public int CreateLayer(Bll4.FreeSpaceDirectory directory, 
            byte directoryFlags, System.Nullable<Date> expirationDate, byte[] layerData)
        {
            this.CheckClaimed(); 
            // Returns the number of the layer the service object created.
            return this.SO.CreateLayer(directory, directoryFlags, expirationDate, layerData); 
        }

        /// <summary>
        /// Deletes a free space layer
        /// </summary>
        /// <param name="directory">Directory <see cref="ReadFreeSpaceDirectory"/></param>
        /// <param name="layerNumber">Number of the layer to delete</param>
        /// <remarks>This function is only supported for legacy card operating mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
        {
            this.CheckClaimed(); 
            this.SO.DeleteLayer(directory, layerNumber); 
        }

        /// <summary>
        /// Reads the card directory
        /// If a card is inside the electrical contacts and one inside the contactless area, 
        /// the contactless need to be selected and the electrical contacts are ignored
        /// In that case the data of the other card are read
        /// </summary>
        /// <param name="antenna">Which antenna shall be read, usallay ReadUnit.RWD</param>
        /// <returns>Directory</returns>
        /// <remarks>This function is only supported for legacy multiapplication mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
        {
            this.CheckClaimed(); 
            // The overloads of WriteLayer, CreateLayer and DeleteLayer are selected by directory
            // type. A Bll4.Directory from here takes the multi-application path, while a
            // FreeSpaceDirectory takes the legacy free-space path.
            return this.SO.ReadDirectory(antenna); 
        }

        /// <summary>
        /// Reads a card layer
        /// </summary>
        /// <param name="directory">Directory <see cref="ReadDirectory"/></param>
        /// <param name="layerNumber">Number of the layer to read</param>
        /// <returns>Layer</returns>
        /// <remarks>This function is only supported for legacy multiactivity mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
        {
            this.CheckClaimed(); 
            return this.SO.ReadLayer(directory, layerNumber); 
        }

        /// <summary>
        /// Writes a card layer
        /// </summary>
        /// <param name="directory">Directory <see cref="ReadDirectory"/></param>
        /// <param name="layerNumber">Number of the layer to write</param>
        /// <param name="applicationNumber">Application number</param>
        /// <param name="companyNumber">Company number</param>
        /// <param name="layerData">Data of the layer</param>
        /// <param name="writeFlags">Flags specifying how to write the layer</param>
        /// <remarks>This function is only supported for legacy multiapplication mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void WriteLayer(Bll4.Directory directory, int layerNumber, int applicationNumber, 
            int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)                
        {
            this.CheckClaimed(); 
            // The writeFlags are forwarded unchanged. Their effect is defined by the service
            // object.
            this.SO.WriteLayer(directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags); 
        }

        /// <summary>
        /// Creates a card layer
        /// </summary>
        /// <param name="directory">Directory <see cref="ReadDirectory"/></param>
        /// <param name="applicationNumber">Application number</param>
        /// <param name="companyNumber">Company number</param>
        /// <param name="layerData">Data of the layer</param>
        /// <param name="writeFlags">Flags specifying how to create the layer</param>
        /// <returns>Number of the new layer</returns>
        /// <remarks>This function is only supported for legacy multiapplication mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public int CreateLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, 
            Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            this.CheckClaimed(); 
            return this.SO.CreateLayer(directory, applicationNumber, companyNumber, layerData, writeFlags); 
        }
        
        /// <summary>
        /// Deletes a card layer
        /// </summary>
        /// <param name="directory">Directory <see cref="ReadDirectory"/></param>
        /// <param name="layerNumber">Number of the layer to delete</param>
        /// <remarks>This function is only supported for legacy multiapplication mode.</remarks>
        /// <remarks>Device must be claimed, before calling this method.</remarks>
        public void DeleteLayer(Bll4.Directory directory, int layerNumber)
        {
            this.CheckClaimed(); 
            this.SO.DeleteLayer(directory, layerNumber); 
        }
	}
}
