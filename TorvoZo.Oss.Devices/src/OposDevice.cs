using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics; // TraceLevel
using System.IO;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Client-side facade for the OPOS device. Each member checks the device state first and then
    /// delegates to the attached OposDeviceSO. Queries check only that the device is initialized.
    /// Operations that drive the hardware check that it is claimed. Firmware lookups also check
    /// that it is online.
    /// </summary>
    public abstract class OposDevice : ClientDevice,
                                       IDataCarrierReader,
                                       IDataCarrierWriter,
                                       ITicketPrinter,
                                       ITicketPrinterDevice,
                                       IThermoPrinter,
                                       IThermoHead,
                                       ITicketEraser,
                                       IThermoEraser,
                                       ITicketPositioner,
                                       ITicketProducer,
                                       ITicketPrinter2,
                                       IUpdatable,
                                       IBll4Configurator,
                                       IRFIDReader
    {
        #region Construction and destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="OposDevice"/> class.
        /// </summary>
        protected OposDevice()
        {
        }

        /// <summary>
        /// Releases the unmanaged resources and performs other cleanup operations before the
        /// instance is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; otherwise,
        /// <see langword="false"/>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Shutdown is only called for an explicit dispose and only once. base.Dispose always
            // runs, even if Shutdown throws.
            try
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        Shutdown(); // ensure that the state machine is off
                    }
                }
            }
            finally
            {
                // Release the unmanaged memory
                base.Dispose(disposing);
            }
        }
        #endregion Construction and destruction

        #region DeviceSO handling

        #region Public methods

        /// <summary>
        /// The cast does not fail for an attached server object, because OnDeviceAttach accepts
        /// only OposDeviceSO instances.
        /// </summary>
        protected OposDeviceSO SO
        {
            get
            {
                return (OposDeviceSO)DeviceSO;
            }
        }
        #endregion Public methods

        #region Events and event handler

        /// <summary>
        /// Called whenever the device has been attached to the server object. For independence
        /// reasons the device server object will not raise any events before this event is called.
        /// </summary>
        /// <param name="deviceSO">The device server object which has been attached.</param>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        protected override void OnDeviceAttach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }
            // The type check is what makes the cast in the SO property valid. Without it, a wrong
            // server object would only fail later, on its first use.
            if (!(deviceSO is OposDeviceSO))
            {
                throw new InvalidOperationException(
                    "Wrong device type, must be of type 'OposDeviceSO'");
            }

            // call the base implementation
            base.OnDeviceAttach(deviceSO);
        }

        /// <summary>
        /// Called whenever the device has been detached to the server object. For independence
        /// reasons the device server object will not raise any events before this event is called.
        /// </summary>
        /// <param name="deviceSO">The device server object which has been detached.</param>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        protected override void OnDeviceDetach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }
            if (!(deviceSO is OposDeviceSO))
            {
                throw new InvalidOperationException(
                    "Wrong device type, must be of type 'OposDeviceSO'");
            }

            // call the base implementation
            base.OnDeviceDetach(deviceSO);
        }


        /// <summary>
        /// Called whenever the device has been claimed.
        /// </summary>
        protected override void OnDeviceClaimed()
        {
            base.OnDeviceClaimed();
        }

        /// <summary>
        /// Called whenever the device has been released.
        /// </summary>
        protected override void OnDeviceReleased()
        {
            base.OnDeviceReleased();
        }
        #endregion Events and event handler

        #endregion DeviceSO handling

        #region IDataCarrierReader Member

        /// <summary>
        /// Determines the ideal read position of the specified type of media.
        /// </summary>
        /// <exception cref="DataCarrierException" />
        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(
            TicketMediaType ticketMediaType)
        {
            CheckInitialized();

            return SO.DetermineSingleReadPosition(ticketMediaType);
        }

        /// <summary>
        /// Reads data carriers connected using the default parameters for this reader.
        /// </summary>
        /// <param name="feedParams">
        /// Parameter specifying the feed operation to be performed before connecting
        /// to the data carrier.
        /// </param>
        /// <param name="readParams">
        /// Parameter specifying data carriers to be connected.
        /// </param>
        /// <param name="timeout">
        /// Maximum amount of time in milliseconds to wait until the data carrier is inserted (or
        /// the feed operation is finished).
        /// </param>
        /// <returns>
        /// The objects returned represent those data carriers which have been connected
        /// during the operation.
        /// </returns>
        /// <exception cref="DataCarrierReaderException" />
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentOutOfRangeException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="InvalidOperationException" />
        public DataCarrierReadResult ReadDataCarrier(
            TicketFeedParams feedParams, DataCarrierReadParams readParams,
            int timeout)
        {
            CheckClaimed();

            // The result is marked with this device so that receivers know which reader produced
            // it.
            DataCarrierReadResult ret = SO.ReadDataCarrier(feedParams, readParams, timeout);
            ret.ReadingDevice = this;
            return ret;
        }

        /// <summary>
        /// Reads data carriers without feeding operation.
        /// </summary>
        /// <exception cref="DataCarrierReaderException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentOutOfRangeException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="InvalidOperationException" />
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            CheckClaimed();

            DataCarrierReadResult ret = SO.ReadDataCarrier(readParams, timeout);
            ret.ReadingDevice = this;
            return ret;
        }


        /// <summary>
        /// Checks whether a data carrier is present at the given position or not.
        /// </summary>
        /// <param name="antenna"> Position to be checked.</param>
        /// <returns>
        /// <c>true</c> if a card is present; <c>false</c> otherwise.
        /// </returns>
        /// <exception cref="DataCarrierReaderException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            CheckClaimed();

            return SO.IsDataCarrierPresent(antenna);
        }


        /// <summary>
        /// Fired whenever a data carrier was read.
        /// </summary>
        public event EventHandler<DataCarrierReadEventArgs>? DataCarrierRead;

        /// <summary>
        /// Fires the <see cref="DataCarrierRead" /> event.
        /// </summary>
        /// <param name="args">Arguments describing the event.</param>
        protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
        {
            if (DataCarrierRead != null)
            {
                DataCarrierRead(this, args);
            }
        }
        #endregion IDataCarrierReader Member

        #region IDataCarrierWriter Member

        /// <summary>
        /// Writes the data carrier using the information contained in <c>dataCarrier</c>.
        /// The needed parameter for the writing process are taken from the parameters
        /// set when initalizing the system (see <see cref="InitializeSystem" />).
        /// </summary>
        /// <param name="dataCarrier">
        /// Data carrier to be written.
        /// </param>
        /// <exception cref="DataCarrierWriterException" />
        /// <exception cref="DataCarrierConversionException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void WriteDataCarrier(DataCarrier dataCarrier)
        {
            CheckClaimed();

            SO.WriteDataCarrier(dataCarrier);
        }


        /// <summary>
        /// Writes the data carrier using the given parameters.
        /// </summary>
        /// <param name="dataCarrier">
        /// Data carrier to be written.
        /// </param>
        /// <param name="writeParams">Parameters to create this data carrier.</param>
        /// <exception cref="DataCarrierWriterException" />
        /// <exception cref="DataCarrierConversionException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            CheckClaimed();

            SO.WriteDataCarrier(dataCarrier, writeParams);
        }
        #endregion IDataCarrierWriter Member

        #region ITicketPrinter Member

        /// <summary>
        /// Prints the given imprint using the specified parameters.
        /// </summary>
        /// <param name="imprint">
        /// Imprint to be printed. The width and the height must equal the media
        /// being printed onto.
        /// </param>
        /// <param name="printParams">Parameters describing the print out.</param>
        /// <exception cref="TicketPrinterException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public void PrintTicket(System.Drawing.Bitmap imprint, TicketPrintParams printParams)
        {
            CheckClaimed();

            SO.PrintTicket(imprint, printParams);
        }

        /// <summary>
        /// Prints the given imprints of the test card using the specified parameters.
        /// </summary>
        /// <param name="printParams">Parameters describing the print out.</param>
        /// <exception cref="TicketPrinterException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public void PrintTestCard(TicketTestCardParams printParams)
        {
            CheckClaimed();

            SO.PrintTestCard(printParams);
        }

        /// <summary>
        /// Clears the print buffer.
        /// </summary>
        /// <exception cref="TicketPrinterException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void ClearPrintBuffer()
        {
            CheckClaimed();

            SO.ClearPrintBuffer();
        }

        /// <summary>
        /// Performs the given changes between the bitmap in the buffer and in the
        /// parameter list.
        /// </summary>
        /// <param name="imprint">
        /// Bitmap to be printed. The width must correspond to the maximum bitmap width of the printer.
        /// The height must not exceed printers maximum bitmap height, too.
        /// </param>
        /// <exception cref="TicketPrinterException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="InvalidOperationException" />
        public void UpdatePrintBuffer(System.Drawing.Bitmap imprint)
        {
            CheckClaimed();

            SO.UpdatePrintBuffer(imprint);
        }


        /// <summary>
        /// Prints an imprint on a ticket fed from a specific position using the given
        /// parameters.
        /// </summary>
        /// <param name="printParams">Parameters describing the print out.</param>
        /// <exception cref="TicketPrinterException" />
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
        {
            CheckClaimed();

            return SO.PrintTicket(printParams);
        }


        /// <summary>
        /// Retrieves the capabilities of this printer.
        /// </summary>
        public TicketPrinterCapabilities TicketPrinterCapabilities
        {
            get
            {
                CheckInitialized();

                return SO.TicketPrinterCapabilities;
            }
        }
        #endregion ITicketPrinter Member

        #region ITicketEraser Member

        /// <summary>
        /// Erases the ticket using the information provided in the eraseParams parameter.
        /// </summary>
        /// <param name="eraseParams">
        /// Parameters describing the erase operation.
        /// </param>
        /// <returns>Return code of the operation.</returns>
        /// <exception cref="TicketEraserException" />
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
        {
            CheckClaimed();

            return SO.EraseTicket(eraseParams);
        }
        #endregion ITicketEraser Member

        #region ITicketPositioner Member

        /// <summary>
        /// Returns the list of available positions for this device.
        /// </summary>
        public TicketPosition[] AvailablePositions
        {
            get
            {
                CheckInitialized();

                return SO.AvailablePositions;
            }
        }


        /// <summary>
        /// Returns the position used when ejecting tickets to the customer.
        /// </summary>
        public TicketPosition DefaultEjectPosition
        {
            get
            {
                CheckInitialized();

                return SO.DefaultEjectPosition;
            }
        }


        /// <summary>
        /// Feeds a ticket from the specified source position and leaves it there.
        /// </summary>
        /// <param name="source">
        /// Source position the ticket will be feeded from.
        /// </param>
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public void Feed(TicketPosition source)
        {
            CheckClaimed();

            SO.Feed(source);
        }

        /// <summary>
        /// Feeds a ticket from the specified source position and leaves it there.
        /// </summary>
        /// <param name="source">
        /// Source position the ticket will be feeded from.
        /// </param>
        /// <param name="timeout">
        /// Maximum amount of time (in ms) to wait for operation.
        /// </param>
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentOutOfRangeException" />
        /// <exception cref="InvalidOperationException" />
        public void Feed(TicketPosition source, int timeout)
        {
            CheckClaimed();

            SO.Feed(source, timeout);
        }

        /// <summary>
        /// Feeds a ticket based on the information contained in the feedParams parameter.
        /// </summary>
        /// <param name="feedParams">
        /// Parameters describing the feed operation to be performed.
        /// </param>
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public void Feed(TicketFeedParams feedParams)
        {
            CheckClaimed();

            SO.Feed(feedParams);
        }


        /// <summary>
        /// Ejects a ticket to the customer using the default eject position.
        /// </summary>
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="InvalidOperationException" />
        public void Eject()
        {
            CheckClaimed();

            SO.Eject();
        }

        /// <summary>
        /// Ejects a ticket to the customer using the specified destination position.
        /// </summary>
        /// <param name="destination">
        /// Destination position the ticket will be ejected to.
        /// </param>
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public void Eject(TicketPosition destination)
        {
            CheckClaimed();

            SO.Eject(destination);
        }

        /// <summary>
        /// Ejects a ticket to the customer using the given parameters.
        /// </summary>
        /// <param name="ejectParams">Parameters describing the eject operation.</param>
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public void Eject(TicketEjectParams ejectParams)
        {
            CheckClaimed();

            SO.Eject(ejectParams);
        }


        /// <summary>
        /// Determines whether a ticket is present in the specified position.
        /// </summary>
        /// <param name="position">
        /// Position to be checked.
        /// </param>
        /// <returns>
        /// <c>true</c> if a ticket is present; <c>false</c> otherwise.
        /// </returns>
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public bool IsTicketInPosition(TicketPosition position)
        {
            CheckClaimed();

            return SO.IsTicketInPosition(position);
        }

        /// <summary>
        /// Determines whether a ticket is present in the specified position.
        /// </summary>
        /// <param name="position">
        /// Position to be checked.
        /// </param>
        /// <param name="suppressException">
        /// set to <c>true</c> to suppess any exceptions raised by this function and to return
        /// <c>false</c> instead if for example the function is called while the device is not yet
        /// initialized or online.
        /// </param>
        /// <returns>
        /// <c>true</c> if a ticket is present; <c>false</c> otherwise.
        /// </returns>
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public bool IsTicketInPosition(TicketPosition position, bool suppressException)
        {
            // With suppressException, a DeviceException is logged as a warning and false is
            // returned, including when the device is not yet initialized, online or claimed.
            // Exceptions of other types are still passed on.
            bool ret = false;
            try
            {
                // The state check is inside the try block so that a failed check can also be
                // suppressed.
                CheckInitializedAndOnlineAndClaimed(); // can throw!
                return SO.IsTicketInPosition(position, suppressException);
            }
            catch (DeviceException deviceExc)
            {
                if (suppressException)
                {
                    TorvoZo.Common.Trace.Trace.Write("OposDevice.IsTicketInPosition() error: " + deviceExc.Message,
                        TraceLevel.Warning, TraceGroup, "CDL");
                }
                else
                {
                    throw;
                }
            }
            return ret;
        }

        /// <summary>
        /// Checks whether the ticket is present at any of the specified ticket positions or not.
        /// </summary>
        /// <param name="positionList">
        /// List of <see cref="TicketPosition"/> to be checked.
        /// </param>
        /// <param name="suppressException">
        /// set to <c>true</c> to suppess any exceptions raised by this function and to return
        /// <c>false</c> instead if for example the function is called while the device is not yet
        /// initialized or online.
        /// </param>
        /// <returns>
        /// <c>true</c> if a ticket is present; <c>false</c> otherwise.
        /// </returns>
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
        {
            // Behaves like the single-position overload. A suppressed DeviceException gives false.
            bool ret = false;
            try
            {
                CheckInitializedAndOnlineAndClaimed(); // can throw!
                ret = SO.IsTicketInPosition(positionList, suppressException);
            }
            catch (DeviceException deviceExc)
            {
                if (suppressException)
                {
                    TorvoZo.Common.Trace.Trace.Write("OposDevice.IsTicketInPosition() error: " + deviceExc.Message,
                        TraceLevel.Warning, TraceGroup, "CDL");
                }
                else
                {
                    throw;
                }
            }
            return ret;
        }

        /// <summary>
        /// Retrieves all supported ticket positions of this device.
        /// </summary>
        public TicketPosition[] SupportedTicketPositions
        {
            get
            {
                CheckInitialized();

                return SO.SupportedTicketPositions;
            }
        }
        #endregion ITicketPositioner Member

        #region IThermoHead Member

        /// <summary>
        /// Determines whether this device is connected using a wireless channel or not.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this device is connected using a wireless channel; <c>false</c>
        /// otherwise.
        /// </returns>
        /// <exception cref="TicketPrinterException" />
        /// <exception cref="DeviceException" />
        public bool IsWirelessConnection()
        {
            CheckInitialized();
            return SO.IsWirelessConnection();
        }


        /// <summary>
        /// Retrieves the device's serial number.
        /// </summary>
        /// <returns>
        /// Serial number of the device's firmware.
        /// </returns>
        /// <exception cref="DeviceException" />
        public string DeviceSerialNumber
        {
            get
            {
                CheckInitialized();
                return SO.DeviceSerialNumber;
            }
        }

        /// <summary>
        /// Retrieves the device's serial number.
        /// </summary>
        /// <returns>
        /// Serial number of the device's firmware.
        /// </returns>
        /// <exception cref="DeviceException" />
        public string DeviceId
        {
            get
            {
                CheckInitialized();
                return SO.DeviceId;
            }
        }
        #endregion IThermoHead Member

        #region IUpdatable Member

        /// <summary>
        /// Creates a file name filter in order to find individual BLL4 device firmware files for
        /// this and sub devices.
        /// </summary>
        /// <exception cref="DeviceException" />
        public FileFilterCollection CreateFirmwareFileNameFilter()
        {
            CheckInitialized();

            return SO.CreateFirmwareFileNameFilter();
        }


        /// <summary>
        /// Checks whether the given file name has the correct format or not.
        /// </summary>
        /// <param name="fileName">
        /// File name to be checked.
        /// </param>
        /// <exception cref="DeviceException" />
        public bool IsFirmwareFileNameCorrect(string fileName)
        {
            CheckInitialized();

            return SO.IsFirmwareFileNameCorrect(fileName);
        }


        /// <summary>
        /// Determines whether a firmware file with the specified file name can be handled by this
        /// device or not.
        /// </summary>
        /// <param name="fileName">
        /// File name to be checked.
        /// </param>
        /// <returns>
        /// <c>true</c> if the firmware file can be handled; <c>false</c> otherwise.
        /// </returns>
        /// <exception cref="DeviceException" />
        public bool CanHandleFirmwareFile(string fileName)
        {
            CheckInitialized();

            return SO.CanHandleFirmwareFile(fileName);
        }

        /// <summary>
        /// Collects all available firmware updates for the main and sub modules located in the 
        /// given directory, including sub directories.
        /// </summary>
        /// <param name="directoryName">Directory to be examined.</param>
        /// <param name="searchOption">determins the search depth for the directory search.</param>
        /// <returns>A collection of available firmware updates.</returns>
        /// <exception cref="DeviceException" />
        public Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName,
            SearchOption searchOption)
        {
            // Collecting updates needs the device to be online, not just initialized, because the
            // result depends on the versions the device is currently running.
            CheckInitialized();
            CheckOnline();

            return SO.CollectFirmwareUpdate(directoryName, searchOption);
        }

        /// <summary>
        /// Checks for available firmware updates for the main device and all sub devices.
        /// </summary>
        /// <exception cref="DeviceException" />
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
        {
            CheckInitialized();
            CheckOnline();

            return SO.CheckFirmwareUpdate(directory);
        }

        /// <summary>
        /// Checks for available firmware updates for the main device and all sub devices.
        /// </summary>
        /// <exception cref="DeviceException" />
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(
            string directory, SearchOption searchOption)
        {
            CheckInitialized();
            CheckOnline();

            return SO.CheckFirmwareUpdate(directory, searchOption);
        }

        /// <summary>
        /// Checks for available firmware updates for the main device and all sub devices.
        /// </summary>
        /// <exception cref="DeviceException" />
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(
            string directory, SearchOption searchOption, bool useDirectoryVersion)
        {
            CheckInitialized();
            CheckOnline();

            return SO.CheckFirmwareUpdate(directory, searchOption, useDirectoryVersion);
        }


        /// <summary>
        /// Updates the main or sub device firmware as specified using the required firmware update,
        /// possibly depending on the available version.
        /// </summary>
        /// <param name="firmwareUpdate">
        /// Description of the firmware update to be performed.
        /// </param>
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
            CheckClaimed();

            SO.UpdateFirmware(firmwareUpdate);
        }

        /// <summary>
        /// Updates the device firmware using the given file name (may include sub modules).
        /// </summary>
        /// <param name="fileName">
        /// Name of the file containing the firmware update.
        /// </param>
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public void UpdateFirmware(string fileName)
        {
            CheckClaimed();

            SO.UpdateFirmware(fileName);
        }

        /// <summary>
        /// Updates a sub device firmware using the given file name.
        /// </summary>
        /// <param name="fileName">Name of the file containing the firmware update.</param>
        /// <param name="subDeviceId">Sub device ID of the modlue to be updated.</param>
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public void UpdateFirmware(string fileName, int subDeviceId)
        {
            CheckClaimed();

            SO.UpdateFirmware(fileName, subDeviceId);
        }
        #endregion IUpdatable Member

        #region ClientDevice overrides
        protected override void OnNotifySent(NotifySentEventArgs args)
        {
            base.OnNotifySent(args);
        }
        #endregion ClientDevice overrides

        #region IThermoPrinter Member

        /// <summary>
        /// Retrieves the warmup state of this printer device.
        /// </summary>
        /// <exception cref="TicketPrinterException" />
        public int WarmUpState
        {
            get
            {
                CheckInitialized();

                return SO.WarmUpState;
            }
        }

        /// <summary>
        /// Determines whether the warmup function is enabled or disabled.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the warmup function is enabled; otherwise <c>false</c>.
        /// </returns>
        /// <exception cref="TicketPrinterException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public bool IsWarmUpEnabled()
        {
            CheckInitialized();

            return SO.IsWarmUpEnabled();
        }

        /// <summary>
        /// Sets the warmup function to be enabled or disabled.
        /// </summary>
        /// <param name="enable">
        /// <c>true</c> to enable the warmup function; otherwise <c>false</c>.
        /// </param>
        /// <exception cref="TicketPrinterException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void SetWarmUpEnabled(bool enable)
        {
            CheckInitialized();

            SO.SetWarmUpEnabled(enable);
        }

        /// <summary>
        /// Retrieves the inactivity time in milliseconds while the device shuts down for
        /// pre-heat capability.
        /// </summary>
        /// <returns>preheat timeout in milliseconds; 0 = preheat function is deactivated.</returns>
        /// <exception cref="TicketPrinterException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public int GetPreheatTimeout()
        {
            CheckInitialized();

            return SO.GetPreheatTimeout();
        }

        /// <summary>
        /// Sets the inactivity time after which the device shuts down for pre-heat capability.
        /// </summary>
        /// <param name="timeout">
        /// Preheat timeout in milliseconds; 0 = preheat function is deactivated.
        /// </param>
        /// <exception cref="TicketPrinterException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        /// <exception cref="ArgumentOutOfRangeException" />
        public void SetPreheatTimeout(int timeout)
        {
            CheckInitialized();

            SO.SetPreheatTimeout(timeout);
        }
        #endregion IThermoPrinter Member

        #region ITicketProducer Member

        /// <summary>
        /// Initializes the ticket production using the given parameter list.
        /// May cancel an ongoing ticket production operation.
        /// </summary>
        /// <param name="prodParamsList">
        /// List of parameters describing the production process to be performed.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
        {
            CheckClaimed();

            SO.InitializeTicketProduction(prodParamsList);
        }

        /// <summary>
        /// Runs the ticket production operation immediately.
        /// </summary>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="TicketPositionerException" />
        /// <exception cref="TicketPrinterException" />
        /// <exception cref="TicketEraserException" />
        /// <exception cref="DataCarrierReaderException" />
        /// <exception cref="DataCarrierWriterException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentException" />
        public void ProduceNow()
        {
            CheckClaimed();

            SO.ProduceNow();
        }

        /// <summary>
        /// Finalizes the ticket production if all operations are done. 
        /// Resets any pending operation and the 'Quantity' value.
        /// </summary>  
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <remarks>
        /// This function must be called after a ticket production operation 
        /// even if the function <c>ProduceNow()</c> has been successfully called.
        /// <para />
        /// Thus, the main SW can retrieve the after operation results.
        /// </remarks>
        public void FinalizeTicketProduction()
        {
            // Only claiming is checked, so pending results can still be collected and reset after
            // the device has gone offline or failed.
            CheckClaimedOnly(); // function can be called 
            //independent of the device availability state!

            SO.FinalizeTicketProduction();
        }
        #endregion ITicketProducer Member

        #region IRFIDReader Member

        /// <summary>
        /// Clears the permission table of this device.
        /// </summary>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" /> 
        /// <exception cref="InvalidOperationException" />
        public void ClearPermissionTable()
        {
            CheckClaimed();

            SO.ClearPermissionTable();
        }


        /// <summary>
        /// Sets the permission information stored in the given permission table
        /// at this device without applying them to the device hardware.
        /// </summary>
        /// <param name="table">
        /// Permission table to be downloaded to the RFID reader device object.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void SetPermissionTable(Bll4PermissionTable table)
        {
            CheckClaimed();

            SO.SetPermissionTable(table);
        }

        /// <summary>
        /// Applies a given permission table to the device object and download its
        /// specified parameters to the device hardware.
        /// </summary>
        /// <param name="table">
        /// Permission table to be applied and to be downloaded to the RFID reader device.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void ApplyPermissionTable(Bll4PermissionTable table)
        {
            CheckClaimed();

            SO.ApplyPermissionTable(table);
        }


        /// <summary>
        /// Clears the list of chip IDs at this device without applying these changes
        /// to the device hardware. The hardware configuration remains unchanged until
        /// the next download.
        /// </summary>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void ClearChipIds()
        {
            CheckClaimed();

            SO.ClearChipIds();
        }

        /// <summary>
        /// Sets a list of chip IDs which will be accepted by this device without applying
        /// these changes to the device hardware. The hardware configuration remains
        /// unchanged until the next download.
        /// </summary>
        /// <param name="chipIds">
        /// List of chip IDs to be set.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="InvalidOperationException" />
        public void SetChipIds(params int[] chipIds)
        {
            CheckClaimed();

            SO.SetChipIds(chipIds);
        }

        /// <summary>
        /// Applies a list of chip IDs to the device object
        /// and download the specified chip IDs to the device hardware.
        /// </summary>
        /// <param name="chipIds">
        /// List of chip IDs to be applied and to be downloaded to this device.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="InvalidOperationException" />
        public void ApplyChipIds(params int[] chipIds)
        {
            CheckClaimed();

            SO.ApplyChipIds(chipIds);
        }


        /// <summary>
        /// Gets the current configuration of this device.
        /// </summary>
        /// <returns>
        /// List of <see cref="Bll4ConfigRecord"/> representing the current configuration.
        /// </returns>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public List<Bll4ConfigRecord> GetConfigRecords()
        {
            CheckClaimed();

            return SO.GetConfigRecords();
        }

        /// <summary>
        /// Sets the configuration of this device.
        /// </summary>
        /// <param name="configRecords">
        /// Configuration parameters as list of <see cref="Bll4ConfigRecord"/> to be set.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        /// <see cref="GetConfigRecords()"/>
        public void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
        {
            CheckClaimed();

            SO.SetConfigRecords(configRecords);
        }

        /// <summary>
        /// Clears the configuration of this device.
        /// </summary>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void ClearConfigRecords()
        {
            CheckClaimed();

            SO.ClearConfigRecords();
        }
        #endregion IRFIDReader Member

        #region Custom implementation

        /// <summary>
        /// Gets the ID of this device.
        /// </summary>        
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public uint GetId()
        {
            CheckInitialized();

            return SO.GetId();
        }


        /// <summary>
        /// Sends a Iso command to configure or control the device.
        /// </summary>
        /// <param name="isoCommand">
        /// The Iso command to send.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="InvalidOperationException" />
        public byte[] SendIsoCommand(byte[] isoCommand)
        {
            CheckClaimed();

            return SO.SendIsoCommand(isoCommand);
        }

        // Note: Next functions (which are currently just named "Read" functions) are the actual
        // read methods which execute the physical Read and establish the Read communication,
        // but the recent names also have not to be mixed with the abstract ParData area read
        // functions (which are needed e.g. for formatting layers after Reader chip hardware
        // opening).

        /// <summary>
        /// Reads the transaction counter of a physical card on an antenna.
        /// </summary>
        /// <param name="antenna">
        /// Read unit (antenna) to read the data from. The antenna must be present on the device.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
        {
            CheckClaimed();

            return SO.ReadTransactionCounter(antenna);
        }

        /// <summary>
        /// Reads the on-line ID from a Calypso or Mifare card.
        /// </summary>
        /// <param name="antenna">
        /// Read unit (antenna) to read the data from. The antenna must be present on the device.
        /// </param>
        /// <param name="options">
        /// Read options combination
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
        {
            CheckClaimed();

            return SO.ReadOnlineId(antenna, options);
        }


        /// <summary>
        /// Reads the physical card data from a read unit (antenna).
        /// </summary>
        /// <param name="antenna">
        /// Read unit (antenna) to read the data from. The antenna must be present on the device.
        /// </param>
        /// <param name="options">
        /// Combination of options triggering the BLL4 read operation. All set options will be
        /// handled and retrieved with the BLL4 pass phrase respectively. For example
        /// if ReadFlags.SerialNumber is chosen, the BLL4 serial number will be determined, but
        /// the data will not be read. All necessary information to read the data is provided also.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options)
        {
            CheckClaimed();

            return SO.ReadCardData(antenna, options);
        }

        /// <summary>
        /// Reads the complete Bll4 data from the data carriers according to the given card data.
        /// All card data have to belong to the same chip ID and Serial number.
        /// </summary>
        /// <param name="cardDatas">
        /// A collection of <c>PhysicalCardData</c> which have to belong to the same chip ID and Serial number.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
        {
            CheckClaimed();

            return SO.ReadCardData(cardDatas);
        }
        /// <summary>
        /// Reads a free space directory of the Bll4 chip of the system or of a specified application area.
        /// </summary>
        /// <param name="chipId">
        /// Chip ID. If '0' is given, no ID checking will be executed.
        /// </param>
        /// <param name="serialNumber">
        /// Serial number.
        /// </param>
        /// <param name="readUnit">
        /// Read unit (antenna) to read the data from. The antenna must be present on the device.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(uint chipId, ulong serialNumber, Bll4.ReadUnit readUnit)
        {
            CheckClaimed();

            return SO.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
        }


        /// <summary>
        /// Reads a free space layer of the Bll4 chip of the system or of a specified application area.
        /// </summary>
        /// <param name="directory">
        /// Directory object to which the layer object shall be read from.
        /// </param>
        /// <param name="directoryEntry">
        /// Directory entry containing the layer location to be read from.
        /// </param>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry)
        {
            CheckClaimed();

            return SO.ReadFreeSpaceLayer(directory, directoryEntry);
        }


        /// <summary>
        /// Writes the given data (document) to a layer with a specified layer number.
        /// </summary>
        /// <param name="directory">
        /// Directory object to which the physical card data object belongs
        /// and which shall be written to.
        /// This directory object must have been read prior that function call.
        /// </param>
        /// <param name="directoryFlags">
        /// Flags indicating the application properties.
        /// </param>
        /// <param name="layerNumber">
        /// Layer number to write to.
        /// </param>
        /// <param name="expirationDate"> Expiration date of the application.
        /// </param>
        /// <param name="layerData">Data to be written to the card.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void WriteLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData)
        {
            CheckClaimed();

            SO.WriteLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);
        }

        /// <summary>
        /// Creates a new layer which will be created after the last (or only layer) of the application with the
        /// given values.
        /// </summary>
        /// <param name="directory">
        /// free space directory object to which the physical card data object belongs
        /// and which shall be written to.
        /// This directory object must have been read prior that function call.
        /// </param>
        /// <param name="directoryFlags">
        /// Flags indicating the application properties.
        /// </param>
        /// <param name="expirationDate"> 
        /// Expiration date of the application.
        /// </param>
        /// <param name="layerData">
        /// Data to be written to the card.
        /// </param>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public int CreateLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData)
        {
            CheckClaimed();
            return SO.CreateLayer(directory, directoryFlags, expirationDate, layerData);
        }

        /// <summary>
        /// Deletes the layer with the specified layer number in this free space directory.
        /// </summary>
        /// <param name="directory">
        /// Directory object to which the physical card data object belongs.
        /// This directory object must have been read prior that function call.
        /// </param>
        /// <param name="layerNumber">
        /// Layer number to be deleted.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="InvalidOperationException" />
        public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
        {
            CheckClaimed();

            SO.DeleteLayer(directory, layerNumber);
        }

        /// <summary>
        /// Reads the directory from the MIFARE&#174; chip of a physical smart card in a single operation.
        /// This directory contains the directory entries. Every entry points to an application
        /// resp. a carrier area between different applications which doesn't need to begin on a
        /// layer boundary.
        /// </summary>
        /// <param name="antenna">
        /// Read unit (antenna) to read the data from. The antenna must be present on the device.
        /// </param>
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="InvalidOperationException" />
        public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
        {
            CheckClaimed();

            return SO.ReadDirectory(antenna);
        }

        /// <summary>
        /// Reads a layer of a physical card in a single operation.
        /// </summary>
        /// <param name="directory">
        /// Directory object to which the physical card data object belongs.
        /// This directory object must have been read prior that function call.
        /// </param>
        /// <param name="layerNumber">
        /// Layer number to be read.
        /// </param>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
        {
            CheckClaimed();

            return SO.ReadLayer(directory, layerNumber);
        }

        /// <summary>
        /// Writes the given data (document) to a layer with a specified layer number. The layer
        /// has to be created before with CreateLayer() function.
        /// </summary>
        /// <param name="directory">
        /// Directory object to which the physical card data object belongs
        /// and which shall be written to.
        /// This directory object must have been read prior that function call.
        /// </param>
        /// <param name="layerNumber">Layer number to write to.</param>
        /// <param name="applicationNumber">Identification number of the card owner.</param>
        /// <param name="companyNumber">Identification number of the card issuer.</param>
        /// <param name="layerData">Data to be written to the card.</param>
        /// <param name="writeFlags">Flags which determines the write method.</param>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void WriteLayer(Bll4.Directory directory, int layerNumber, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            CheckClaimed();

            SO.WriteLayer(directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags);
        }

        /// <summary>
        /// Creates a new layer which will be created after the last (or only layer) of the application with the
        /// given values.
        /// </summary>
        /// <param name="directory">
        /// directory object to which the physical card data object belongs
        /// and which shall be written to.
        /// This directory object must have been read prior that function call.
        /// </param>
        /// <param name="applicationNumber">Identification number of the card owner.</param>
        /// <param name="companyNumber">Identification number of the card issuer.</param>
        /// <param name="layerData">Data to be written to the card.</param>
        /// <param name="writeFlags">Flags which determines the write method.</param>
        /// <returns>The number of the created layer.</returns>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public int CreateLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            CheckClaimed();

            return SO.CreateLayer(directory, applicationNumber, companyNumber, layerData, writeFlags);
        }

        /// <summary>
        /// Deletes the layer with the specified layer number in this directory.
        /// </summary>
        /// <param name="directory">
        /// Directory object to which the physical card data object belongs.
        /// This directory object must have been read prior that function call.
        /// </param>
        /// <param name="layerNumber">Layer number to be deleted.</param>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void DeleteLayer(Bll4.Directory directory, int layerNumber)
        {
            CheckClaimed();

            SO.DeleteLayer(directory, layerNumber);
        }

        /// <summary>
        /// Reserves a chip memory area of a given size into which the layer can grow.
        /// </summary>
        /// <param name="directory">
        /// Directory object to which the physical card data object belongs
        /// and which shall be written to.
        /// This directory object must have been read prior that function call.
        /// </param>
        /// <param name="fixDataBitsCount">New bit count of fixed data area.</param>
        /// <param name="varDataBitsCount">New bit count of variable data area.</param>
        /// <param name="writeFlags">Flags which determines the write method.</param>
        /// <returns>The new size of the reserved area in bits or 0 if it failed.</returns>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentOutOfRangeException" />
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public int ReserveLayer(Bll4.Directory directory, int fixDataBitsCount, int varDataBitsCount, Bll4.WriteFlags writeFlags)
        {
            // The server object returns the new reserved size in bits, or 0 if the reservation
            // failed.
            CheckClaimed();

            return SO.ReserveLayer(directory, fixDataBitsCount, varDataBitsCount, writeFlags);
        }

        /// <summary>
        /// Cancels an existing layer reservation.
        /// </summary>
        /// <param name="directory">
        /// Directory object to which the physical card data object belongs
        /// and which shall be written to.
        /// This directory object must have been read prior that function call.
        /// </param>
        /// <param name="layerNumber">The layer number to cancel the reservation for.</param>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        /// <exception cref="TicketProducerException" />
        /// <exception cref="DeviceException" />
        /// <exception cref="InvalidOperationException" />
        public void CancelLayerReservation(Bll4.Directory directory, int layerNumber)
        {
            CheckClaimed();

            SO.CancelLayerReservation(directory, layerNumber);
        }

        #endregion Custom implementation
    }
}
