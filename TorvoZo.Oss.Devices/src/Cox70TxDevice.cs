#if TORVOZO_BAM_FW
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Drawing;

using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    //
    // This class is the default implementation of the device class for a Cox70Tx BAM. 
    // Its associated configuration is of type Cox70TxConfig as this BAM configuration class
    // serializes all necessary configuration data.
    //
    public class Cox70TxDevice : ClientDevice, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter, ITicketPrinterDevice, IThermoPrinter, IThermoHead, ITicketEraser, IThermoEraser, ITicketPositioner, ITicketTransporter, ITicketProducer, ITicketPrinter2, ITrayUnit, ICleanable, IUpdatable, IBll4Configurator, IRFIDReader
    {
        //
        // Default constructor
        //
        public Cox70TxDevice() : base()
        {
        }

        //
        // Initializing constructor
        //
        public Cox70TxDevice(Cox70TxConfig config) : base()
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            Configuration = config;
            base.Name = config.Name;
        }

        //
        // This method is called once before initialization a device. A derived
        // device class may override it to provide a default configuration.
        //
        protected override DeviceConfig CreateDefaultConfig()
        {
            return new Cox70TxConfig();
        }

        //
        // Disposes all the ressources this device class acquired. As the generic "Disposed"
        // property of the "Device" class is already implemented, you just have to release
        // the device specific resources here, i.e. the disposing flag is true, if the
        // called method release resources.
        //
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed && disposing)
                {
                    Shutdown();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //
        // Create a new service object for this device type and configuration
        //
        public override DeviceSO CreateServiceObject(Communication comm, DeviceConfig config)
        {
            return new Cox70TxDeviceSO(comm);
        }

        //
        // This read-only property simplifies the access to the devices service object
        //
        private Cox70TxDeviceSO SO
        {
            get { return (Cox70TxDeviceSO)this.DeviceSO; }
        }

        //
        // This is called, if a new device service object is attached to the logical device. Overwrite the method
        // to do some additional stuff after the device service object was assigned IFF you need it.
        //
        protected override void OnDeviceAttach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }

            if (!(deviceSO is Cox70TxDeviceSO))
            {
                throw new InvalidOperationException("Wrong device type, must be of type 'Cox70TxDeviceSO'");
            }
            
            // call overridden base method
            base.OnDeviceAttach(deviceSO);

            _ = (Cox70TxDeviceSO)deviceSO;
        }


        //
        // This is called, if the device service object has to be detached from the logical device. Overwrite
        // the method to do some additional stuff before the de has to detach the deviceSO iff you need it. 
        //
        protected override void OnDeviceDetach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }

            if (!(deviceSO is Cox70TxDeviceSO))
            {
                throw new InvalidOperationException("Wrong device type, must be of type 'Cox70TxDeviceSO'");
            }

            _ = (Cox70TxDeviceSO)deviceSO;

            // call overridden base method
            base.OnDeviceDetach(deviceSO);
        }

        protected override void OnDeviceClaimed()
        {
            base.OnDeviceClaimed();
        }

        //
        // Clean up what is left
        //
        protected override void OnDeviceReleased()
        {
            // Release memorized bitmap
            this.SO.LastBitmap = null;

            base.OnDeviceReleased();
        }

        /// <summary>
        /// Gets the Cox70Tx individual ticket printer capabilites object. It gives the
        /// caller the exact information, whar Cox70Tx ticket printer functionality is available
        /// locally (i.e. the Cox70Tx ticket behind Cox70Tx firmware, or is implemented here in the
        /// .NET code)
        /// </summary>
        public TicketPrinterCapabilities TicketPrinterCapabilities
        {
            get { CheckInitialized(); return this.SO.TicketPrinterCapabilities; }
        }

        //
        // Print a specific ticket
        //
        public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
        {
            CheckClaimed();
            this.SO.PrintTicket(imprint, printParams);
        }

        //
        // Clears previously "printed" data
        //
        public void ClearPrintBuffer()
        {
            CheckClaimed();
            this.SO.ClearPrintBuffer();
        }

        //
        // Update the print buffer with additionally further "printed" data to print the next ticket
        // This does not allow the ticket printer to output a second ticket; with this method only the head
        // is prepared to be ready for a second run.
        //
        public void UpdatePrintBuffer(Bitmap imprint)
        {
            CheckClaimed();
            this.SO.UpdatePrintBuffer(imprint);
        }

        //
        // Print the issuing parameters to the ticket. Issuing data has to be set before.
        //
        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
        {
            CheckClaimed();
            return this.SO.PrintTicket(printParams);
        }

        //
        // Same procedure as PrintTicket, just the ticket feeds out of the printer with the
        // first edge, i.e. the printer tries to print at the card edge too.
        //
        public void PrintTestCard(TicketTestCardParams printParams)
        {
            CheckClaimed();
            this.SO.PrintTestCard(printParams);
        }


        //
        // Clears any printed and encoded data and holds the ticket for a exact time
        //
        public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
        {
            CheckClaimed();
            return this.SO.EraseTicket(eraseParams);
        }

        //
        // Transport the card to the read position and read the data carrier
        //
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            // Ensure claimed
            CheckClaimed();

            // Call Service Object
            DataCarrierReadResult ret = this.SO.ReadDataCarrier(feedParams, readParams, timeout);
            ret.ReadingDevice = this;
            return (ret);
        }

        //
        // Read data carrier at current position
        //
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            // Call base
            CheckClaimed();
            DataCarrierReadResult ret = this.SO.ReadDataCarrier(readParams, timeout);
            ret.ReadingDevice = this;
            return (ret);
        }

        //
        // Checks if the ticket is on one of reading head positions
        //
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            CheckClaimed();
            return this.SO.IsDataCarrierPresent(antenna);
        }

        //
        //  Returns appropriate read position depending on the ticket media type and device configuration
        //
        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
        {
            CheckInitialized(); 
            return this.SO.DetermineSingleReadPosition(ticketMediaType);
        }

        //
        // Raised when a data carrier was read
        //
        public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;
        protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
        {
            if (DataCarrierRead != null)
            {
                DataCarrierRead(this, args);
            }
        }


        //
        // Write data to a data carrier
        //
        public void WriteDataCarrier(DataCarrier dataCarrier)
        {
            CheckClaimed();
            this.SO.WriteDataCarrier(dataCarrier);
        }

        //
        // Write data to a data carrier with specific parameters
        //
        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            CheckClaimed();
            this.SO.WriteDataCarrier(dataCarrier, writeParams);
        }

        //
        //  Returns total number of tray that device supports transport
        //
        public int TrayCount
        {
            get { CheckInitialized(); return this.SO.TrayCount; }
        }

        //
        //  positionates the given tray under transport reader position
        //
        public void PositionateTray(TicketPosition tray)
        {
            CheckClaimed();
            this.SO.PositionateTray(tray);
        }

        //
        // Returns all ticket positions available on the ticket transporter.
        //
        public TicketPosition[] AvailablePositions
        {
            get { CheckInitialized(); return this.SO.AvailablePositions; }
        }

        //
        // Returns the ticket position where the transporter would move
        // the ticket to by standard after reading or printing
        //
        public TicketPosition DefaultEjectPosition 
        { 
            get { CheckInitialized(); return this.SO.DefaultEjectPosition; } 
        }

        //
        // Feed ticket to the current position
        //
        public void Feed(TicketFeedParams feedParams)
        {
            CheckClaimed();
            this.SO.Feed(feedParams);
        }

        //
        // Transport ticket to the current position
        //
        public void Feed(TicketPosition source)
        {
            CheckClaimed();
            this.SO.Feed(source);
        }

        //
        // Transport ticket to the current position with timeout (0 = non blocking)
        //
        public void Feed(TicketPosition source, int timeout)
        {
            CheckClaimed();
            this.SO.Feed(source, timeout);
        }

        //
        // Eject ticket to the default position
        //
        public void Eject()
        {
            CheckClaimed();
            this.SO.Eject();
        }

        //
        // Eject ticket to the specified position
        //
        public void Eject(TicketPosition destination)
        {
            CheckClaimed();
            this.SO.Eject(destination);
        }

        //
        // Eject ticket to the default position
        //
        public void Eject(TicketEjectParams ejectParams)
        {
            CheckClaimed();
            this.SO.Eject(ejectParams);
        }

        //
        // Checks if there is a ticket in the specified position
        //
        public bool IsTicketInPosition(TicketPosition position)
        {
            CheckClaimed();
            return this.SO.IsTicketInPosition(position);
        }

        //
        // checks if there is a ticket in the specified position
        //
        public bool IsTicketInPosition(TicketPosition position, bool suppressException)
        {
            bool ret = false;
            try
            {
                CheckInitializedAndOnlineAndClaimed();
                ret = this.SO.IsTicketInPosition(position, suppressException);
            }
            catch (DeviceException)
            {
                if (suppressException == false)
                {
                    throw;
                }
            }
            return ret;
        }

        //
        // checks if there is a ticket in the specified position for the list
        //
        public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
        {
            bool ret = false;
            try
            {
                CheckInitializedAndOnlineAndClaimed();
                ret = this.SO.IsTicketInPosition(positionList, suppressException);
            }
            catch (DeviceException)
            {
                if (suppressException == false)
                {
                    throw;
                }
            }
            return ret;
        }

        //
        // Returns all ticket positions available on the ticket transporter.
        //
        public TicketPosition[] SupportedTicketPositions
        {
            get { return this.SO.SupportedTicketPositions; }
        }

        public void Transport(TicketPosition source, TicketPosition destination)
        {
            CheckClaimed();
            this.SO.Transport(source, destination);
        }

        public void Transport(TicketPosition source, TicketPosition destination, TransportOptions options)
        {
            CheckClaimed();
            this.SO.Transport(source, destination, options);
        }


        //
        // Initialize a production run for ticket printing. This call may take quite a long time.
        // Only after this method returns, a ticket may produced. The given production parameters have to be
        // of the correct type for this producer interface implementation.
        //
        public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
        {
            CheckClaimed();
            this.SO.InitializeTicketProduction(prodParamsList);
        }

        //
        // Produce the next ticket. This comes back very quickly, so that it is possible to start ticket priting (the
        // paper transport) and do some other things in the meantime.
        //
        public void ProduceNow()
        {
            CheckClaimed();
            this.SO.ProduceNow();
        }

        //
        // Finalize the production run. This finishes any operation on the ticket printer and waits until the
        // printer works correctly. This is a blocking call and may take while!
        //
        public void FinalizeTicketProduction()
        {
            CheckClaimedOnly();
            this.SO.FinalizeTicketProduction();
        }


        /// <summary>
        /// Checks if an installed IQ-Matic is connected wireless
        /// </summary>
        /// <returns>true if wireless connected, otherwise false</returns>
        public bool IsWirelessConnection()
        {
            CheckInitialized(); 
            return this.SO.IsWirelessConnection();
        }

        //
        // Returns the serial number of the device. 
        //
        public string DeviceSerialNumber
        {
            get { CheckInitialized(); return this.SO.DeviceSerialNumber; }
        }

        //
        // Returns the firmware id of the device, this may depending form the
        // device type, but shouldn't be null
        //
        public string DeviceId
        {
            get { CheckInitialized(); return this.SO.DeviceId; }
        }

        public FileFilterCollection CreateFirmwareFileNameFilter()
        {
            CheckInitialized();
            return this.SO.CreateFirmwareFileNameFilter();
        }

        //
        // Checks whether the given file name can be recognized as a
        // correct firmware image file name for the given device (type).
        // This function does NOT check the the file content is a valid
        // firmware, it just checks for the name.
        //
        // In:  fileName = the filename to analysie
        // Out: method result: true: it is a valid firmware file name, otherwise false
        //
        public bool IsFirmwareFileNameCorrect(string fileName)
        {
            CheckInitialized();
            return this.SO.IsFirmwareFileNameCorrect(fileName);
        }

        //
        // Checks whether the device at all can handle the file.
        // This is counterpart to the "IsFirmwareFileNameCorrect",
        // as i.e. a K90Drawbridge can update the IDCK90 firmware on a K90Drawbridge, what the
        // IDC-K90 device (how that would be implemented) itself can't, to it has to ask his
        // container device (i.e. it has to ask the K90Drawbar)
        //
        // In:  fileName = the filename to analysie
        // Out: method result: true: the dvice, the method is called from can handle the file name, otherwise false
        //
        public bool CanHandleFirmwareFile(string fileName)
        {
            CheckInitialized();
            return this.SO.CanHandleFirmwareFile(fileName);
        }

        //
        // Collects available firmware updates below a directory 
        //
        public Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
        {
            CheckInitialized();
            CheckOnline();
            return this.SO.CollectFirmwareUpdate(directoryName, searchOption);
        }

        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
        {
            CheckInitialized();
            CheckOnline();
            return this.SO.CheckFirmwareUpdate(directory);
        }

        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
        {
            CheckInitialized();
            CheckOnline();
            return this.SO.CheckFirmwareUpdate(directory, searchOption);
        }

        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion)
        {
            CheckInitialized();
            CheckOnline();
            return this.SO.CheckFirmwareUpdate(directory, searchOption, useDirectoryVersion);
        }

        //
        // Flashes a new firmware ihe the device
        //
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
            CheckClaimed();
            this.SO.UpdateFirmware(firmwareUpdate);
        }

        public void UpdateFirmware(string fileName)
        {
            CheckClaimed();
            this.SO.UpdateFirmware(fileName);
        }

        public void UpdateFirmware(string fileName, int subDeviceId)
        {
            CheckClaimed();
            this.SO.UpdateFirmware(fileName, subDeviceId);
        }

        protected override void OnNotifySent(NotifySentEventArgs args)
        {
            base.OnNotifySent(args);
        }

        /// <summary>
        /// Gets the current warm up state to check if the device is ready (heated up) for printing.
        /// </summary>
        /// <returns>The current warm up state of the printer</returns>
        public int WarmUpState
        {
            get { CheckInitialized(); return this.SO.WarmUpState; }
        }

        /// <summary>
        /// Checks if warm up is activated (disabled warm up means that the printer immediately rises a preheat failure question if trying to print and it is not heated up):
        /// </summary>
        public bool IsWarmUpEnabled()
        {
            CheckInitialized();
            return this.SO.IsWarmUpEnabled(); 
        }

        /// <summary>
        /// Activates or deactivates warm up, which means that the printer try to heat up if not printing for a rush start printing. 
        /// The printer stops heating after the configured preheat timeout which can be changed with SetPreheatTimeout.
        /// </summary>
        /// <param name="enable">Should the warm up be activated or deactivated?</param>
        public void SetWarmUpEnabled(bool enable)
        {
            CheckInitialized(); 
            this.SO.SetWarmUpEnabled(enable);
        }

        /// <summary>
        /// Gets the timeout of preheat process until the printer stops heating. The default value of the printer is 3 minutes so this is retured if the printer is online.
        /// </summary>
        /// <returns>The current preheat process timeout</returns>
        public int GetPreheatTimeout()
        {
            CheckInitialized(); 
            return this.SO.GetPreheatTimeout();
        }

        /// <summary>
        /// Sets the timeout of the preheat process until the printer stops heating.
        /// </summary>
        /// <param name="timeout">The new preheat timeout</param>
        public void SetPreheatTimeout(int timeout)
        {
            CheckInitialized();
            this.SO.SetPreheatTimeout(timeout);
        }


        /// <summary>
        /// Start cleaning process of printer
        /// </summary>
        public void StartCleaningCycle()
        {
            CheckClaimed();
            this.SO.StartCleaningCycle();
        }

        /// <summary>
        /// Start cleaning process of printer with timeout
        /// </summary>
        /// <param name="feedTimeout">Time to insert a card within the cleaning process</param>
        public void StartCleaningCycle(int feedTimeout)
        {
            CheckClaimed();
            this.SO.StartCleaningCycle(feedTimeout);
        }

        /// <summary>
        /// Clears the Bll4 permission table of the device
        /// </summary>
        public void ClearPermissionTable()
        {
            CheckClaimed();
            this.SO.ClearPermissionTable();
        }

        /// <summary>
        /// Sets the Bll4 permission table of the device
        /// </summary>
        /// <param name="table">The permission table to set</param>
        public void SetPermissionTable(Bll4PermissionTable table)
        {
            CheckClaimed();
            this.SO.SetPermissionTable(table);
        }

        /// <summary>
        /// Applies the Bll4 permission table of the device
        /// </summary>
        /// <param name="table">The permission table to set</param>
        public void ApplyPermissionTable(Bll4PermissionTable table)
        {
            CheckClaimed();
            this.SO.ApplyPermissionTable(table);
        }

        /// <summary>
        /// Clears the list of BLL4 chip ids that this BAM supports.
        /// </summary>
        public void ClearChipIds()
        {
            CheckClaimed();
            this.SO.ClearChipIds();
        }

        /// <summary>
        /// Sets the list of BLL4 chip ids that this BAM should support.
        /// </summary>
        /// <param name="chipIds">The chip ids to set one, more or no ids can be pasesd in.</param>
        public void SetChipIds(params int[] chipIds)
        {
            CheckClaimed();
            this.SO.SetChipIds(chipIds);
        }

        /// <summary>
        /// Applies the list of BLL4 chip ids supported by this BAM
        /// </summary>
        /// <param name="chipIds">The chip ids to apply one, more or no ids can be pasesd in.</param>
        public void ApplyChipIds(params int[] chipIds)
        {
            CheckClaimed();
            this.SO.ApplyChipIds(chipIds);
        }

        /// <summary>
        /// Gets the list of BLL4 chip ids supported by this BAM
        /// </summary>
        /// <returns>A List of Bll4ConfigRecords for which this BAM is configured for - empty list if not configured</returns>
        public List<Bll4ConfigRecord> GetConfigRecords()
        {
            CheckClaimed();
            return this.SO.GetConfigRecords();
        }

        /// <summary>
        /// Sets the list of BLL4 chip ids supported by this BAM.
        /// </summary>
        /// <param name="configRecords">The list of Bll4ConfigRecords for which to configure this BAM for</param>
        public void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
        {
            CheckClaimed();
            this.SO.SetConfigRecords(configRecords);
        }

        /// <summary>
        /// Clears the list of BLL4 chip ids supported by this BAM.
        /// </summary>
        public void ClearConfigRecords()
        {
            CheckClaimed();
            this.SO.ClearConfigRecords();
        }

        /// <summary>
        /// Reads the id of the device
        /// </summary>
        /// <returns>The device id</returns>
        public uint GetId()
        {
            CheckInitialized();
            return this.SO.GetId();
        }


        /// <summary>
        /// Sends an iso command to the device, which is directly passed to the device
        /// </summary>
        /// <param name="isoCommand">The ISO command to send e.g. 0x30 0x00 0x00 0x00 0x12 0x03, the data will be passed to the device (e.g. a 	RFReader) unchanged</param>
        /// <returns>The complete response, including the iso checksum, e.g. 0x02 0x72 + cs12 + cs12 0x06 0xBC + cs34 = 0x71 0x80 0x7F 0x04 0x06 0x0A 0x05 0x00 0x42 0x06 0xBC + cs34</returns>
        public byte[] SendIsoCommand(byte[] isoCommand)
        {
            CheckClaimed();
            return this.SO.SendIsoCommand(isoCommand);
        }


        /// <summary>
        /// Reads the transaction counter of a card
        /// </summary>
        /// <param name="antenna">antenna to use to read the transaction counter</param>
        /// <returns>TransactionCounter read from the card. API currently only allows to read write 24bit values but the transaction counter is actually a 32 but value in the range from 0 to 0x1FFFFFF - subsequently values between 0xFF00 0000 and 0xFFFF FFFF will be interpreted as "no transaction counter"</returns>
        public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
        {
            CheckClaimed();
            return this.SO.ReadTransactionCounter(antenna);
        }

        /// <summary>
        /// Reads the online id of a card
        /// </summary>
        /// <param name="antenna">antenna to use to read the online id</param>
        /// <param name="options">Deprecated - unused</param>
        /// <returns>The online id read from the card or <code>null</code> if no online id is present</returns>
        public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
        {
            CheckClaimed();
            return this.SO.ReadOnlineId(antenna, options);
        }

        /// <summary>
        /// Reads the card data of a card
        /// </summary>
        /// <param name="antenna">The antenna ID of the BLL4 antenna to read</param>
        /// <param name="options">The ReadFlags specifying what to read off the card and how much of it</param>
        /// <returns>A collection of PhysicalCardData read from the card</returns>
        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options)
        {
            CheckClaimed();
            return this.SO.ReadCardData(antenna, options);
        }

        /// <summary>
        /// Reads the card data of a card
        /// </summary>
        /// <param name="cardDatas">PhysicalCardData containing the antennaId and chip ID of the chip to read card data from. The <see cref="Bll4.ReadFlags"/> in the physical card data specify what to read off the card and how much of it.</param>
        /// <returns>A collection of PhysicalCardData read from the card</returns>
        public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
        {
            CheckClaimed();
            return this.SO.ReadCardData(cardDatas);
        }


        /// <summary>
        /// Reads the FreeSpaceDirectory of a card
        /// </summary>
        /// <param name="chipId">The chipId (hardware type) of the card to read. The chip id can be create from a CardHardwareType using the <see cref="CardHardwareTypeTranslator"/>.</param>
        /// <param name="serialNumber">The serial number of the card</param>
        /// <param name="readUnit">The antenna ID of the reader to read the card on</param>
        /// <returns>The FreeSpaceDirectory read - containing the layers on the card</returns>
        public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(uint chipId, ulong serialNumber, Bll4.ReadUnit readUnit)
        {
            CheckClaimed();
            return this.SO.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
        }

        /// <summary>
        /// Reads a FreeSpaceLayer from the free space area of the card see <see cref="FreeSpaceDirectoryDataCarrierHandler"/>.
        /// </summary>
        /// <param name="directory">The FreeSpaceDirectory containing the entry to read the FreeSpaceLayer for</param>
        /// <param name="directoryEntry">The directory entry specifying the layer in the directory to read</param>
        /// <returns>The entry read from the card containing the layer</returns>
        public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry)
        {
            CheckClaimed();
            return this.SO.ReadFreeSpaceLayer(directory, directoryEntry);
        }

        /// <summary>
        /// Writes a free space layer onto the card.
        /// </summary>
        /// <param name="directory">The FreeSpaceDirectory identy the card from which is was read</param>
        /// <param name="directoryFlags">The FreeSpaceDirectoryEntry state, as obtained by calling the <see cref="FreeSpaceDirectoryDataCarrierEntry.State"/> property of the data carrier handler</param>
        /// <param name="layerNumber">The layer number the overwrite the layer. If the layer does not exist an Exception is thrown. New layers must be created by calling the <see cref="CreateLayer"/> method</param>
        /// <param name="expirationDate">Optional specification of a expiration date</param>
        /// <param name="layerData">The data of the FreeSpaceLayer to be created (length must match <see cref="Bll4.FreeSpaceDirectory.FreeSpaceLayerSize"/> - use the <see cref="Bll4.FreeSpaceDirectory"/> from which this layer was read)</param>
        public void WriteLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData)
        {
            CheckClaimed();
            this.SO.WriteLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);
        }

        /// <summary>
        /// Creates a new free space layer on a card
        /// </summary>
        /// <param name="directory">The directory read from a card using the <see cref="ReadFreeSpaceDirectory"/> method</param>
        /// <param name="directoryFlags">The flags in the directory entry for the free space area</param>
        /// <param name="expirationDate">A optional expiration date</param>
        /// <param name="layerData">The content of the layer to write</param>
        /// <returns>The layer number the new layer was created in</returns>
        public int CreateLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData)
        {
            CheckClaimed();
            return this.SO.CreateLayer(directory, directoryFlags, expirationDate, layerData);
        }

        /// <summary>
        /// Deletes a free space layer on a card
        /// </summary>
        /// <param name="directory">The directory read from a card using the <see cref="ReadFreeSpaceDirectory"/> method</param>
        /// <param name="layerNumber">The layer number in the free space area to be deleted.</param>
        public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
        {
            CheckClaimed();
            this.SO.DeleteLayer(directory, layerNumber);
        }

        /// <summary>
        /// Reads the Directory of a card
        /// </summary>
        /// <param name="antenna">The antenna ID of the reader to read the card on</param>
        /// <returns>The directory read - containing the layers on the card. If no directory could be read (e.g. because the card is empty) a directory without any layers is returned!</returns>
        public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
        {
            CheckClaimed();
            return this.SO.ReadDirectory(antenna);
        }

        /// <summary>
        /// Reads a layer from a card.
        /// </summary>
        /// <param name="directory">The directory read from the card using the <see cref="ReadDirectory"/> method</param>
        /// <param name="layerNumber">The layer number to read from the card</param>
        /// <returns>The layer read from the card</returns>
        public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
        {
            CheckClaimed();
            return this.SO.ReadLayer(directory, layerNumber);
        }

        /// <summary>
        /// Writes a layer to an existing card
        /// </summary>
        /// <param name="directory">The directory identifying the target card read using the <see cref="ReadDirectory"/> method or created using the <see cref="Bll4.Directory.CreateFromBytes"/> method</param>
        /// <param name="layerNumber">The layer number to write the layer to - the layer must exist already</param>
        /// <param name="applicationNumber">The application number for the new layer</param>
        /// <param name="companyNumber">The company numnber for the new layer</param>
        /// <param name="layerData">The content of the layer to write to the card</param>
        /// <param name="writeFlags">Flags for write access</param>
        public void WriteLayer(Bll4.Directory directory, int layerNumber, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            CheckClaimed();
            this.SO.WriteLayer(directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags);
        }

        /// <summary>
        /// Creates and writes a new layer on a card
        /// </summary>
        /// <param name="directory">The directory read from a card using the <see cref="ReadDirectory"/> method</param>
        /// <param name="applicationNumber">The application number for the new layer</param>
        /// <param name="companyNumber">The company number for the new layer</param>
        /// <param name="layerData">The content of the layer to write</param>
        /// <param name="writeFlags">Flags for the write access</param>
        /// <returns>The layer number the new layer was created in</returns>
        public int CreateLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            CheckClaimed();
            return this.SO.CreateLayer(directory, applicationNumber, companyNumber, layerData, writeFlags);
        }

        /// <summary>
        /// Deletes an existing layer on a card.
        /// </summary>
        /// <param name="directory">The directory read from a card using the <see cref="ReadDirectory"/> method</param>
        /// <param name="layerNumber">The layer number in the free space area to be deleted.</param>
        public void DeleteLayer(Bll4.Directory directory, int layerNumber)
        {
            CheckClaimed();
            this.SO.DeleteLayer(directory, layerNumber);
        }

        /// <summary>
        /// Reserves a layer on a card, e.g. to initialize a multipass session
        /// </summary>
        /// <param name="directory">The directory read from a card using the <see cref="ReadDirectory"/> method</param>
        /// <param name="fixDataBitsCount">The number of fix data bits to reserve for the layer reservation</param>
        /// <param name="varDataBitsCount">The number of variable data bits to reserve for the layer reservation</param>
        /// <param name="writeFlags">Flags for accessing the card</param>
        /// <returns>The layer number the new layer reserved was created in</returns>
        public int ReserveLayer(Bll4.Directory directory, int fixDataBitsCount, int varDataBitsCount, Bll4.WriteFlags writeFlags)
        {
            CheckClaimed();
            return this.SO.ReserveLayer(directory, fixDataBitsCount, varDataBitsCount, writeFlags);
        }

        /// <summary>
        /// Cancels a previously made layer reservation on a card, e.g. to cancel a multipass session
        /// </summary>
        /// <param name="directory">The directory read from a card using the <see cref="ReadDirectory"/> method</param>
        /// <param name="layerNumber">The layer number in the free space area to be deleted.</param>
        public void CancelLayerReservation(Bll4.Directory directory, int layerNumber)
        {
            CheckClaimed();
            this.SO.CancelLayerReservation(directory, layerNumber);
        }
    }
}
#endif
