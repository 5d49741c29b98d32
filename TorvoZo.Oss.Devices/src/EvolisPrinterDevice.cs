using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.IO;
using TorvoZo.Common;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Common.Trace;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Devices
{
    #region EvolisPrinterDevice
    /// <summary>
    /// Client side of the card printer. Every member checks the device state and then delegates to
    /// EvolisPrinterDeviceSO. Read-only information needs the device initialized; operations that
    /// move, print, read or write cards need it claimed.
    /// </summary>
    public class EvolisPrinterDevice : ClientDevice, IEvolisPrinterDevice
    {
        #region ctor
        public EvolisPrinterDevice()
        {
        }
        public EvolisPrinterDevice(EvolisPrinterConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            Configuration = config;
            this.Name = config.Name;
        }
        #endregion

        #region IDevice
        /// <summary>
        /// config must be an EvolisPrinterConfig. If two gate-type reader ports are found, the
        /// service object gets one communication stack per reader; otherwise a single duo reader
        /// stack is used.
        /// </summary>
        public override DeviceSO CreateServiceObject(
            Communication comm,
            DeviceConfig config)
        {
            var evolisConfig = config as EvolisPrinterConfig;

            if (evolisConfig == null)
            {
                throw new ArgumentException("config");
            }

            //
            // try to detect 2 SD804 in port list
            //
            DeviceSO deviceSO = null;
            var comm1 = CommunicationFactory.CreateCommunicationStack(config.CommConfigs);
            var twoDevicePorts = DetectTwoSD804DevicePorts();

            // Exactly two ports are required. A single gate reader yields an empty array here and
            // falls back to the duo path.
            if (twoDevicePorts.Length == 2)
            {
                // use two com ports for one printer
                var comm2Configs = EvolisPrinterConfig
                    .CreateSD80xCommConfigCollection(twoDevicePorts[0]);
                var comm2 = CommunicationFactory.CreateCommunicationStack(comm2Configs);

                var comm3Configs = EvolisPrinterConfig
                    .CreateSD80xCommConfigCollection(twoDevicePorts[1]);
                var comm3 = CommunicationFactory.CreateCommunicationStack(comm3Configs);

                deviceSO = new EvolisPrinterDeviceSO(comm1, comm2, comm3);
            }
            else
            {
                // try to detect single KD DUO in port list
                var comPort = DetectSingleKdDuoDevicePort();
                var commConfigs = EvolisPrinterConfig.CreateKeyDetectorDuoCommConfigCollection(comPort);
                var comm2 = CommunicationFactory.CreateCommunicationStack(commConfigs);
                deviceSO = new EvolisPrinterDeviceSO(comm1, comm2);
            }
            return deviceSO;
        }

        private string DetectSingleKdDuoDevicePort()
        {
            // for simulation
            var defaultComPort = "COM1";
            var detectedPort = DeviceDetector.DetectKeyDetectorDuoDevicePort();

            // Without a detected port the default COM1 is kept, so a service object is still
            // created when no reader answers.
            if (!String.IsNullOrEmpty(detectedPort))
            {
                defaultComPort = detectedPort;
            }

            return defaultComPort;
        }

        /// <summary>
        /// Returns both detected ports in detection order, or an empty array unless both are found.
        /// </summary>
        private string[] DetectTwoSD804DevicePorts()
        {
            var comPortList = new List<string>();
            var detectedPortList = new List<string>();

            detectedPortList.AddRange(SerialPort.GetPortNames());
            string firstDetectedPort = DeviceDetector
                .DetectKeyDetectorGateDevicePort(detectedPortList.ToArray());

            if (!String.IsNullOrEmpty(firstDetectedPort))
            {
                // The first port is removed so the second search cannot return the same port.
                detectedPortList.Remove(firstDetectedPort);

                var secondDetectedPort = DeviceDetector
                    .DetectKeyDetectorGateDevicePort(detectedPortList.ToArray());

                if (!String.IsNullOrEmpty(secondDetectedPort))
                {
                    comPortList.Add(firstDetectedPort);
                    comPortList.Add(secondDetectedPort);
                }
            }
            return comPortList.ToArray();
        }

        private EvolisPrinterDeviceSO SO
        {
            get
            {
                // The cast throws if another service object type were attached; OnDeviceAttach
                // rejects such objects.
                return (EvolisPrinterDeviceSO)this.DeviceSO;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        protected override void OnDeviceAttach(DeviceSO deviceSO)
        {

            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }
            // Checked before base.OnDeviceAttach, so the base class never holds a service object
            // of the wrong type.
            if (!(deviceSO is EvolisPrinterDeviceSO))
            {
                throw new InvalidOperationException("Wrong device type, must be of type 'EvolisPrinterDeviceSO'");
            }

            base.OnDeviceAttach(deviceSO);
            var so = (EvolisPrinterDeviceSO)deviceSO;
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        protected override void OnDeviceDetach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }
            // The same type check as on attach, done before base.OnDeviceDetach.
            if (!(deviceSO is EvolisPrinterDeviceSO))
            {
                throw new InvalidOperationException("Wrong device type, must be of type 'EvolisPrinterDeviceSO'");
            }
            var so = (EvolisPrinterDeviceSO)deviceSO;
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

        protected override DeviceConfig CreateDefaultConfig()
        {
            return new EvolisPrinterConfig();
        }

        #endregion IDevice

        #region IDataCarrierReader

        public DataCarrierReadResult ReadDataCarrier(
                DataCarrierReadParams readParams,
                int timeout)
        {
            CheckClaimed();
            return SO.ReadDataCarrier(readParams, timeout);
        }

        public DataCarrierReadResult ReadDataCarrier(
            TicketFeedParams feedParams,
            DataCarrierReadParams readParams,
            int timeout)
        {
            CheckClaimed();
            return SO.ReadDataCarrier(feedParams, readParams, timeout);
        }

        public bool IsDataCarrierPresent(
            DataCarrierReadWritePosition antenna)
        {
            CheckClaimed();
            return SO.IsDataCarrierPresent(antenna);
        }

        #endregion IDataCarrierReader

        #region ITicketPrinter
        public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
        {
            CheckClaimed();
            SO.PrintTicket(imprint, printParams);
        }

        #endregion

        #region ITicketPrinter2

        public TicketPrinterCapabilities TicketPrinterCapabilities
        {
            get
            {
                CheckInitialized();
                return SO.TicketPrinterCapabilities;
            }
        }

        public void ClearPrintBuffer()
        {
            CheckClaimed();
            SO.ClearPrintBuffer();
        }

        public void UpdatePrintBuffer(Bitmap imprint)
        {
            CheckClaimed();
            SO.UpdatePrintBuffer(imprint);
        }

        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
        {
            CheckClaimed();
            return SO.PrintTicket(printParams);
        }

        #endregion

        #region ITicketTransporter
        /// <summary>
        /// Gets the default ticket eject position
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
        /// Returns all available positions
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
        /// Returns all supported positions
        /// </summary>
        public TicketPosition[] SupportedTicketPositions
        {
            get
            {
                CheckInitialized();
                return SO.SupportedTicketPositions;
            }
        }
        /// <summary>
        /// Feed a ticket from position source to write and print position
        /// </summary>
        /// <param name="source">Ticket source position (cannot be 'WritePos' or 'ExternalPos')</param>
        public void Feed(TicketPosition source)
        {
            CheckClaimed();
            SO.Feed(source);
        }
        /// <summary>
        /// Feed a ticket from position source to write and print position
        /// </summary>
        /// <param name="source">Ticket source position (cannot be 'WritePos' or 'ExternalPos')</param>
        /// <param name="timeout"></param>
        public void Feed(TicketPosition source, int timeout)
        {
            CheckClaimed();
            SO.Feed(source, timeout);
        }
        /// <summary>
        /// Feed a ticket from position source to write and print position
        /// </summary>
        /// <param name="feedParams"></param>
        public void Feed(TicketFeedParams feedParams)
        {
            CheckClaimed();
            SO.Feed(feedParams);
        }
        /// <summary>
        /// Move ticket from present position to default eject position
        /// </summary>
        public void Eject()
        {
            CheckClaimed();
            // DefaultEjectPosition runs its own initialization check before the position is passed
            // on.
            SO.Eject(this.DefaultEjectPosition);
        }
        /// <summary>
        /// Move ticket from present position to position destination
        /// </summary>
        /// <param name="destination">Destination ticket position</param>
        public void Eject(TicketPosition destination)
        {
            CheckClaimed();
            SO.Eject(destination);
        }
        /// <summary>
        /// Move ticket from present position to position destination
        /// </summary>
        /// <param name="ejectParams"></param>
        public void Eject(TicketEjectParams ejectParams)
        {
            CheckClaimed();
            SO.Eject(ejectParams);
        }
        /// <summary>
        /// Check, if a ticket is in the specified position
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool IsTicketInPosition(TicketPosition position)
        {
            CheckClaimed();
            return SO.IsTicketInPosition(position);
        }

        /// <summary>
        /// Check, if a ticket is in the specified position (optionally suppress exceptions)
        /// </summary>
        /// <param name="position"></param>
        /// <param name="suppressException"></param>
        /// <returns></returns>
        public bool IsTicketInPosition(TicketPosition position, bool suppressException)
        {
            bool result = false;
            try
            {
                CheckClaimed();
                return SO.IsTicketInPosition(position, suppressException);
            }
            catch (DeviceException)
            {
                // With suppressException set, a DeviceException from the state check or the query
                // yields false; other exception types still propagate.
                if (!suppressException)
                {
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Check, which positions have a ticket
        /// CheckTicketInPosition
        /// </summary>
        /// <param name="positionList"></param>
        /// <param name="suppressException"></param>
        /// <returns></returns>
        public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
        {
            bool result = false;
            try
            {
                // The list overload also requires the device ready, not just claimed.
                CheckInitializedAndOnlineAndClaimed();
                result = SO.IsTicketInPosition(positionList, suppressException);
            }
            catch (DeviceException)
            {
                if (!suppressException)
                {
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Move ticket from position source to position destination
        /// </summary>
        /// <param name="source">Ticket source position</param>
        /// <param name="destination">Ticket destination position</param>
        public void Transport(TicketPosition source, TicketPosition destination)
        {
            CheckClaimed();
            SO.Transport(source, destination);
        }

        /// <summary>
        /// Move ticket from position source to position destination. offset and direction are set according to params
        /// </summary>
        /// <param name="source">Ticket source position</param>
        /// <param name="destination">Ticket destination position</param>
        /// <param name="options">Addition parameter for TransportParams for example offset, ...</param>
        public void Transport(TicketPosition source, TicketPosition destination, TransportOptions options)
        {
            CheckClaimed();
            SO.Transport(source, destination, options);
        }

        #endregion
        #region ITicketProducer
        public void InitProduction(params ProductionParamsBase[] prodParamsList)
        {
            CheckClaimed();
            SO.InitProduction(prodParamsList);
        }

        /// <summary>
        /// read ticket data carrier, feed ticket from ticket stock (FEED TO WRITE) and transport ticket through read and write area (FEED TO PRINT)
        /// </summary>
        /// <param name="feedParams"></param>
        /// <param name="readParams"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public DataCarrier ReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            CheckClaimed();
            return SO.ReadTicket(feedParams, readParams, timeout);
        }

        /// <summary>
        /// write imprint bitmap on ticket
        /// transport ticket from write to printposition
        /// </summary>
        /// <param name="imprint"></param>
        public void SetImprint(Bitmap imprint)
        {
            CheckClaimed();
            SO.SetImprint(imprint);
        }

        /// <summary>
        /// write data carrier on ticket
        /// </summary>
        /// <param name="dataCarrier"></param>
        public void SetDataCarrier(DataCarrier dataCarrier)
        {
            CheckClaimed();
            SO.SetDataCarrier(dataCarrier);
        }

        /// <summary>
        /// transport ticket from print position (FEED TO PRINT)
        /// closing feedersensors in feed to write task
        /// wait for device state ready
        /// </summary>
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
            
        public int GetConnectSacrificeCardNumber()
        {
            CheckInitialized();
            return SO.GetConnectSacrificeCardNumber();
        }
            
        public int GetSmartCardReaderOffset()
        {
            CheckClaimed();
            return SO.GetSmartCardReaderOffset();
        }
            
        public void SetSmartCardReaderOffset(int offset)
        {
            CheckClaimed();
            SO.SetSmartCardReaderOffset(offset);
        }
            
        public EvolisPrinter.FeederSensorResult GetFeederStatus(
                        EvolisPrinter.FeederSensor sensor)
        {
            CheckClaimed();
            return SO.GetFeederStatus(sensor);          
        }
        #endregion ITicketProducer


        public void DiscardTicket()
        {
            CheckClaimed();
            SO.DiscardTicket();
        }

        public void DiscardTicket(bool suppressExc)
        {
            try
            {
                CheckClaimed();
                SO.DiscardTicket(suppressExc);
            }
            catch (DeviceException)
            {
                // With suppressExc set, a DeviceException from the state check or the discard is
                // swallowed; other exception types still propagate.
                if (!suppressExc)
                {
                    throw;
                }
            }
        }

        public void DiscardTicket(TicketPosition destination)
        {
            CheckClaimed();
            SO.DiscardTicket(destination);
        }

        public void DiscardTicket(TicketPosition destination, bool suppressExc)
        {
            try
            {
                // Also requires the device initialized and ready, not just claimed.
                CheckInitializedAndOnlineAndClaimed();
                SO.DiscardTicket(destination, suppressExc);
            }
            catch (DeviceException)
            {
                if (!suppressExc)
                {
                    throw;
                }
            }
        }

        #region IUpdatable

        public event EventHandler<FirmwareUpdateChangedEventArgs> FirmwareUpdateChanged;

        protected override
            void OnNotifySent(NotifySentEventArgs args)
        {
            base.OnNotifySent(args);

            // Only download notifications are turned into FirmwareUpdateChanged events; other
            // notifications only reach the base class.
            DownloadNotifyEventArgs notifyArgs = args as DownloadNotifyEventArgs;
            if (notifyArgs != null)
            {
                // The download state is cast numerically, so both enums must keep matching values.
                var state = (FirmwareUpdateChangedEventArgs.State)notifyArgs.DownloadState;
                var percentage = notifyArgs.StatePercentage;
                var cargs = new FirmwareUpdateChangedEventArgs(state, percentage);
                this.FirmwareUpdateChanged.Fire(this, cargs);
            }
        }

        /// <summary>
        /// Gets the Evolis printer device id.
        /// </summary>
        public string DeviceId
        {
            get 
            { 
                CheckInitialized();
                return SO.DeviceId;
            }
        }

        /// <summary>
        /// Gets the Evolis printer device serial number.
        /// </summary>
        public string DeviceSerialNumber
        {
            get 
            { 
                CheckInitialized();
                return SO.DeviceSerialNumber;
            }
        }

        /// <summary>
        /// Checks, if printer is connected wirelessly
        /// </summary>
        /// <returns></returns>
        public bool IsWirelessConnection()
        {
            CheckInitialized();
            return SO.IsWirelessConnection();
        }

        /// <summary>
        /// Creates a file name filter for selecting Evolis printer firmware update files. 
        /// </summary>
        /// <returns>The wild card string filters for searching Evolis printer firmware files.</returns>
        public FileFilterCollection CreateFirmwareFileNameFilter()
        {
            CheckInitialized();
            return SO.CreateFirmwareFileNameFilter();
        }

        /// <summary>
        /// Checks that the firmware file name is correct.
        /// </summary>
        /// <param name="fileName">The full path file name of the firmware file.</param>
        /// <returns>True, if correct otherwise false.</returns>
        public bool IsFirmwareFileNameCorrect(string fileName)
        {
            CheckInitialized();
            return SO.IsFirmwareFileNameCorrect(fileName);
        }

        /// <summary>
        /// Determines if the file in the specified file name is a firmware file for the Evolis printer.
        /// </summary>
        /// <param name="fileName">The full path file name of the firmware file.</param>
        /// <returns>True if the file contents is recognized, otherwise false.</returns>
        public bool CanHandleFirmwareFile(string fileName)
        {
            CheckInitialized();
            return SO.CanHandleFirmwareFile(fileName);
        }

        /// <summary>
        /// Collects firmware updates from the specified directory.
        /// </summary>
        /// <param name="directoryName">The path to the directory to collect firmware updates from.</param>
        /// <param name="searchOption">One of the enumeration values that specifies whether the search operation for firmware update files should include all subdirectories or only the current directory.</param>
        /// <returns>Returns all existing firmware updates.</returns>
        public Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
        {
            CheckInitialized();
            return SO.CollectFirmwareUpdate(directoryName, searchOption);
        }



        /// <summary>
        /// Searches firmware files for a firmware update.
        /// </summary>
        /// <param name="directory">The firmware file search directory.</param>
        /// <returns>Returns a collection of firmware updatable objects.</returns>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
        {
            CheckInitialized();
            return SO.CheckFirmwareUpdate(directory);
        }

        /// <summary>
        /// Searches firmware files for a firmware update. Subdirectories can optionally be searched too (<see cref="SearchOption"/>).
        /// </summary>
        /// <param name="directory">The root directory to start the firmware update search with.</param>
        /// <param name="searchOption">Descends into all subdirectories of the root directory if value is <see cref="SearchOption.AllDirectories"/>.</param>
        /// <returns>Returns a collection of firmware updatable objects.</returns>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
        {
            CheckInitialized();
            return SO.CheckFirmwareUpdate(directory, searchOption);
        }

        /// <summary>
        /// Searches firmware files for a firmware update. Subdirectories can optionally be searched too (<seealso cref="SearchOption"/>). Optionally, the firmware file directory version can be used for the firmware version information.
        /// </summary>
        /// <param name="directory">The root directory to start the firmware update search with.</param>
        /// <param name="searchOption">Descends into all subdirectories of the root directory if value is <see cref="SearchOption.AllDirectories"/>.</param>
        /// <param name="useDirectoryVersion">If set to true, the firmware version will be taken from the firmware file directory version, otherwise it will be taken from the firmware file directly.</param>
        /// <returns>Returns a collection of firmware updatable objects.</returns>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion)
        {
            CheckInitialized();
            return SO.CheckFirmwareUpdate(directory, searchOption, useDirectoryVersion);
        }

        /// <summary>
        /// Checks and updates device firmware if a newer version is available.
        /// </summary>
        /// <param name="firmwareUpdate">The firmware update containing the new firmware file.</param>
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
            CheckInitialized();
            SO.UpdateFirmware(firmwareUpdate);
        }

        /// <summary>
        /// Updates the device firmware if a newer version is available. The ComPort, Baudrate and FileName must be specified in DeviceSOConfig.
        /// </summary>
        public void UpdateFirmware(string fileName)
        {
            CheckInitialized();
            SO.UpdateFirmware(fileName);
        }

        /// <summary>
        /// Updates the device firmware if a newer version is available for a sub device, for example a Bll4 reader.
        /// </summary>
        public void UpdateFirmware(string fileName, int subDeviceId)
        {
            // Updating a sub-device requires the device claimed, while the other UpdateFirmware
            // overloads only need it initialized.
            CheckClaimed();
            SO.UpdateFirmware(fileName, subDeviceId);
        }

        #endregion

    }
    #endregion

    #region Bll4
    /// <summary>
    /// Links a Bll4 reader to its serial port. The constructor rejects a null device and a null or
    /// empty port name.
    /// </summary>
    internal class Bll4DeviceInfo
    {
        public Bll4DeviceInfo()
        {
        }

        public Bll4DeviceInfo(Bll4 bll4Device, string comPort)
        {
            if (bll4Device == null)
            {
                throw new ArgumentNullException("bll4Device");
            }
            if(String.IsNullOrEmpty(comPort))
            {
                throw new ArgumentNullException("comPort");
            }
            this.Bll4Device = bll4Device;
            this.ComPort = comPort;
        }

        public Bll4.ReadUnit Antenna { get; set; }
        public Bll4 Bll4Device { get; set; }
        public string ComPort { get; set; }
        public string Id
        {
            get 
            { 
                // Id is read from Bll4Device on every access and is empty when no device is set.
                string id = String.Empty;
                if (this.Bll4Device != null)
                {
                    id = this.Bll4Device.GetId().ToString();
                }
                return id;
            }
        }
    }
    #endregion Bll4

    #region FirmwareUpdate
    /// <summary>
    /// Defines a device firmware update object.
    /// </summary>
    public class FirmwareUpdate
    {
        /// <summary>
        /// Creates an instance of firmwareUpdateable. Only for internal purpose!
        /// </summary>
        private FirmwareUpdate()
        {
        }

        /// <summary>
        /// Creates an instance of firmwareUpdateable which manages a firmware update.
        /// </summary>
        /// <param name="deviceDescription">The device description. This is usually the name of the firmware file itself for example "BlockAccessDevice".</param>
        /// <param name="deviceVersion">The installed firmware version of the device.</param>
        /// <param name="fullFileName">The complete firmware file name.</param>
        /// <param name="fileVersion">The firmware file version.</param>
        public FirmwareUpdate(
            string deviceDescription,
            Version deviceVersion,
            string fullFileName,
            Version fileVersion)
        {
            // The description may be empty here but not null; the sub-device constructor rejects
            // an empty one. Device-level updates leave SubDeviceId null.
            if (deviceDescription == null)
            {
                throw new ArgumentNullException("deviceDescription");
            }
            if (deviceVersion == null)
            {
                throw new ArgumentNullException("deviceVersion");
            }
            if (String.IsNullOrEmpty(fullFileName))
            {
                throw new ArgumentNullException("fullFileName");
            }
            if (fileVersion == null)
            {
                throw new ArgumentNullException("fileVersion");
            }

            this._deviceDescription = deviceDescription;
            this._fullFileName = fullFileName;
            this._fileVersion = fileVersion;
            this._installedVersion = deviceVersion;
        }

        /// <summary>
        /// Creates an instance of firmwareUpdateable which manages a firmware update.
        /// </summary>
        /// <param name="subDeviceDescription">The sub device description.</param>
        /// <param name="subDeviceId">The sub device id.</param>
        /// <param name="subDeviceVersion">The installed firmware version of the sub device.</param>
        /// <param name="fullFileName">The complete firmware file name.</param>
        /// <param name="fileVersion">The firmware file version.</param>
        public FirmwareUpdate(
            string subDeviceDescription,
            int? subDeviceId,
            Version subDeviceVersion,
            string fullFileName,
            Version fileVersion)
        {
            if (String.IsNullOrEmpty(subDeviceDescription))
            {
                throw new ArgumentNullException("deviceDescription");
            }
            if (String.IsNullOrEmpty(fullFileName))
            {
                throw new ArgumentNullException("fullFileName");
            }
            if (fileVersion == null)
            {
                throw new ArgumentNullException("fileVersion");
            }
            if (subDeviceVersion == null)
            {
                throw new ArgumentNullException("subDeviceVersion");
            }
            this._deviceDescription = subDeviceDescription;
            // SubDeviceId may still be null with this constructor.
            this._subDeviceId = subDeviceId;
            this._installedVersion = subDeviceVersion;
            this._fullFileName = fullFileName;
            this._fileVersion = fileVersion;
        }

        /// <summary>
        /// The zero versions and empty strings only remain on objects made by the private
        /// constructor.
        /// </summary>
        private Version _fileVersion = new Version(0, 0, 0);
        private Version _installedVersion = new Version(0, 0, 0);
        private string _fullFileName = String.Empty;
        private string _deviceDescription = String.Empty;

        /// <summary>
        /// Get the firmware file version of the firmware file name in this firmware update object.
        /// </summary>
        public Version FileVersion
        {
            get { return this._fileVersion; }
        }

        /// <summary>
        /// Get the installed firmware version of this firmware update object.
        /// </summary>
        public Version InstalledFirmwareVersion
        {
            get { return this._installedVersion; }
        }

        /// <summary>
        /// Gets the full firmware file name.
        /// </summary>
        public string FullFileName
        {
            get { return this._fullFileName; }
        }

        [Obsolete("use property 'FileName' instead!")]
        public string FileNameOnly
        {
            get
            {
                return this.FileName;
            }
        }

        /// <summary>
        /// Gets the firmware file name only without path.
        /// </summary>
        /// <value>The filename.</value>
        public string FileName
        {
            get
            {
                string fileName = String.Empty;
                // Path.GetFileName throws on invalid path characters; the property then returns an
                // empty string.
                try
                {
                    fileName = Path.GetFileName(this._fullFileName);
                }
                catch
                {
                }
                return fileName;
            }
        }

        private int? _subDeviceId;

        /// <summary>
        /// Gets the Id of the sub device for example a Bll4 reader Id.
        /// </summary>
        public int? SubDeviceId
        {
            get { return _subDeviceId; }
        }

        /// <summary>
        /// Gets the device description.
        /// </summary>
        public string DeviceDescription
        {
            get { return this._deviceDescription; }
        }

        /// <summary>
        /// Convert to string.
        /// </summary>
        /// <returns>Returns the device description and the firmware file name only without path.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this._deviceDescription);
            sb.Append(" - ");
            sb.Append(Path.GetFileName(this._fullFileName));
            return sb.ToString();
        }
    }
    #endregion Firmware Update

    #region MotorolaS2Record 
    /// <summary>
    /// One parsed record: the type character, the data byte count, the address and a private copy
    /// of the data.
    /// </summary>
    public class MotorolaS2Record
    {
        byte   m_nType;
        byte   m_nCount;
        uint  m_dwAdress;
        byte[] m_pData;

        private  MotorolaS2Record()
        {
            m_nType = 0;
            m_nCount = 0;
            m_dwAdress = 0;
            m_pData = null;
        }

        public MotorolaS2Record(
                        byte nType,
                        byte nCount,
                        uint dwAdress,
                        byte[] pData)
        {
            m_nType    = nType;
            m_nCount   = nCount;
            m_dwAdress = dwAdress;
            // Copies exactly nCount bytes, so pData may be a larger, reused buffer but must hold
            // at least nCount bytes. When nCount is 0, Data is null and pData is not read.
            m_pData = nCount > 0 ? new byte[nCount] : null;
            if (m_pData != null)
                System.Array.Copy(pData, 0, m_pData, 0, (int)nCount);
        }

        public byte Type
        {
            get { return m_nType; }
        }

        public byte Count
        {
            get { return m_nCount; }
        }

        public uint Address
        {
            get { return m_dwAdress; }
        }

        public byte[] Data
        {
            get { return m_pData; }
        }
    }
    #endregion MotorolaS2Record 

    #region HexFile 
    /// <summary>
    /// Parses a Motorola S-record file (S0, S1, S2, S8, S9) into records, merging contiguous data
    /// lines into blocks, and hands them out one at a time as records or telegrams. Parsing happens
    /// entirely in the constructor.
    /// </summary>
    public class HexFile
    {
        int _recordListIndex;
        int _errorState;
        int _countOfBytes;
        bool _isValid;
        string _fileName = String.Empty;
        int _recordLengthMax = 0xf0;
        ArrayList _recordList = new ArrayList();

        private  HexFile()
        {
        }

        public HexFile(string fileName, int recordLengthMaximum)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException(
                                    "File name must nut be null or empty",
                                    "fileName");
            }

            // Existence is checked first so a missing file reports FileNotFoundException with its
            // name instead of failing inside the parser.
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException(
                                    "firmware file not found", fileName);
            }

            // The merge limit is capped at 0xF0 (240) bytes, below the 250-byte xbuffer and within
            // the one-byte count field. For example, 128 stays 128 and 300 becomes 240.
            _recordLengthMax = 0xf0;
            if (recordLengthMaximum < 0xf0)
                _recordLengthMax = recordLengthMaximum;

            _fileName = fileName;
            LoadFromFile(_fileName, _recordLengthMax);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void LoadFromFile(string fileName, int maxRecordLen)
        {
            _recordList.Clear();

            using (var file = File.OpenText(fileName))
            {
                // bbuffer holds the decoded bytes of one line; xbuffer collects the merged data of
                // the current block.
                byte[] bbuffer = new byte[150];
                int nByteCount = 0;
                int nCount;
                byte nChecksum;
                int lines = 0;
                int i;
                // j is the number of bytes in the open block; 0 means no block is open.
                int j = 0;
                byte[] xbuffer = new byte[250];

                bool exitLoop = false;

                uint startAdress = 0;
                uint currentAdress = 0;

                _countOfBytes = 0;

                while (!exitLoop)
                {
                    string strBuffer = file.ReadLine();

                    lines++;

                    // An S0 header may carry text after the first blank. It is cut off so the
                    // length and hex checks below only see the record itself.
                    if (strBuffer[1] == '0')
                    {
                        // Remove text from File

                        int firstBlank = strBuffer.IndexOf(' ');
                        if (firstBlank > 0)
                        {
                            strBuffer = strBuffer.Substring(0, firstBlank);
                        }

                    }
                    // A record needs the 'S' marker, at least 4 characters and an even length, so
                    // that the characters after the type line up into whole bytes.
                    if ((strBuffer[0] != 'S') || (strBuffer.Length < 4) 
                        || ((strBuffer.Length & 1) != 0))
                    {   // missing ID or short Record
                        exitLoop = true;
                        StringBuilder sb = new StringBuilder();
                        sb.AppendFormat("MotorolaS2File: Error - First "
                            + "Character not >S< or length of line " 
                            + "{0} invalid", strBuffer.Length);
                        throw new DeviceException(
                            DeviceErrorCode.FirmwareUpdateError, sb.ToString());
                    }

                    bbuffer[0] = (byte)strBuffer[1];    // Register SType

                    nCount = 0;

                    // From index 2 on, every pair of characters becomes one byte in bbuffer[1..]:
                    // the count byte, then address, data and checksum. bbuffer[0] keeps the type
                    // character.
                    for (i = 2; i < strBuffer.Length; i++)
                    {
                        if ((i & 1) == 0)
                        {
                            // bbuffer is reused from the previous line, so each new byte is zeroed
                            // before its nibbles are added.
                            bbuffer[++nCount] = 0;
                        }
                        // Each byte is built from two hex characters: the one at an even index is
                        // the high nibble, the next one the low nibble. (c & 0x0F) gives the value
                        // of '0'..'9' directly, but only 1..6 for 'A'..'F', which the step below
                        // tops up.
                        bbuffer[nCount] += (byte)((strBuffer[i] & 0x000F) 
                            << ((i & 1) > 0 ? 0 : 0x04));

                        // Conversion to HEX value

                        if ((strBuffer[i] < '0') || (strBuffer[i] > '9'))
                        {
                            // Adds 9 to a low nibble or 0x90 to a high nibble, turning 'A'..'F'
                            // (low four bits 1..6) into 10..15. For example, "3B" gives 0x30 + (2
                            // + 0x09) = 0x3B, and "B3" gives (0x20 + 0x90) + 3 = 0xB3. Lowercase
                            // letters fall outside this range and throw.
                            if ((strBuffer[i] >= 'A') && (strBuffer[i] <= 'F'))
                            {
                                bbuffer[nCount] += (byte)((i & 1) != 0 
                                                                  ? 0x09 : 0x90);
                            }
                            else
                            {   // invalid Hex char in File occurred
                                exitLoop = true;
                                _errorState = 2;
                                StringBuilder sb = new StringBuilder();
                                sb.AppendFormat("MotorolaS2File: invalid "
                                    + "Hexchar {0} found in Line {1}", 
                                    strBuffer[i], lines);
                                throw new DeviceException(
                                    DeviceErrorCode.FirmwareUpdateError, 
                                    sb.ToString());
                            }
                        }

                        // correction at STYPE == s1 because it can contain only 
                        // 2 address-Bytes.
                        //
                        if ((bbuffer[0] == '1') && (i == 3))
                        {
                            // For S1 lines, once the count byte is complete (i == 3), a zero byte
                            // is inserted ahead of the two address bytes and the count is raised
                            // by one. The address then sits in bbuffer[2..4] and the data starts
                            // at bbuffer[5], exactly as for S2, so everything below treats S1 and
                            // S2 alike.
                            bbuffer[++nCount] = 0;
                            bbuffer[1]++;
                        }
                    }

                    // nByteCount is one more than the number of bytes after the type character, so
                    // the loop below sums bbuffer[1] through the checksum. Example: a 44-character
                    // S2 line has 21 bytes in bbuffer[1..21] and nByteCount 22.
                    nByteCount = strBuffer.Length / 2;

                    if (bbuffer[0] == '1')
                    {
                        // An S1 line holds one extra byte after the insertion. The checksum, its
                        // last byte, is lowered by one to offset the raised count, so the sum
                        // still matches the file. Example: count 0x13 becomes 0x14, and checksum
                        // 0x5A becomes 0x59.
                        nByteCount += 1;
                        bbuffer[nByteCount - 1]--;
                    }

                    i = 1;
                    // Count, address, data and checksum summed modulo 256 must give 0xFF, because
                    // the stored checksum is the one's complement of the sum of the other bytes.
                    nChecksum = 0;

                    for (; i < nByteCount; i++)
                    {
                        nChecksum += bbuffer[i];
                    }

                    // Now check the Checksum

                    if (nChecksum != 0xff)
                    {
                        // The expected checksum is 0xFF minus the sum without the stored checksum.
                        // After the loop, i - 1 is the index of the checksum. For S1 lines both
                        // values are shown plus one, to undo the adjustment above.
                        byte nBBuffer = (byte)(0xff - (nChecksum - 
                                                               bbuffer[i - 1]));
                        _errorState = 2;
                        exitLoop = true;
                        if (bbuffer[0] == '1')
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.AppendFormat("MotorolaS2File: invalide Checksum "
                                + "found in Line {0} ({1} vs {2})",
                                lines, (byte)(bbuffer[i - 1] + 1),
                                (byte)(nBBuffer + 1));
                            throw new DeviceException(
                                DeviceErrorCode.FirmwareUpdateError,
                                sb.ToString());
                        }
                        StringBuilder sb1 = new StringBuilder();
                        sb1.AppendFormat("MotorolaS2File: invalide Checksum "
                            + "found in Line {0} ({1} vs {2})",
                            lines, bbuffer[i - 1], nBBuffer);
                        throw new DeviceException(
                            DeviceErrorCode.FirmwareUpdateError, 
                            sb1.ToString());
                    }


                    // checksum is valid
                    // and now fill the records
                    switch (bbuffer[0])
                    {
                        case (byte)'0':
                            // Data collected so far is flushed as its own record before the header
                            // record is added, so the records keep file order.
                            if (j > 0)
                            {
                                MotorolaS2Record record = new MotorolaS2Record(
                                                   (byte)'2', (byte)j,
                                                    startAdress, xbuffer);
                                _recordList.Add(record);
                                // _countOfBytes sums the data bytes of every record added,
                                // including header and end-record data.
                                _countOfBytes += j;
                                j = 0;
                            }
                            // S0 carries a 16-bit address in bbuffer[2..3]. The count minus 3 (two
                            // address bytes and the checksum) is the length of the header data
                            // starting at bbuffer[4].
                            uint headerAdress = (uint)((bbuffer[2] << 8) + bbuffer[3]);
                            byte count = (byte)(bbuffer[1] - 3);
                            byte[] pbuffer = null;
                            if (count > 0)
                            {
                                pbuffer = new byte[count];
                                System.Array.Copy(bbuffer, 4, pbuffer, 0, count);
                            }
                            _recordList.Add(new MotorolaS2Record(
                                                    bbuffer[0], count,
                                                    headerAdress, pbuffer));
                            _countOfBytes += count;
                            break;

                        case (byte)'1':
                        case (byte)'2':
                            // Contiguous S1/S2 data lines are merged into one type '2' block in
                            // xbuffer. startAdress is the start of the block, and currentAdress is
                            // the address the next line must have to be appended to it.
                            if (j == 0)
                            {
                                startAdress = (uint)((bbuffer[2] << 16) + (bbuffer[3] << 8) + bbuffer[4]);
                                currentAdress = startAdress;
                            }
                            else
                            {
                                // A gap in the addresses closes the current block and starts a new
                                // one at this line's address.
                                if (currentAdress != (bbuffer[2] << 16) + (bbuffer[3] << 8) + bbuffer[4])
                                {
                                    _recordList.Add(new MotorolaS2Record(
                                                      (byte)'2', (byte)j,
                                                     startAdress, xbuffer));
                                    _countOfBytes += j;
                                    j = 0;
                                    startAdress = (uint)((bbuffer[2] << 16) + (bbuffer[3] << 8) + bbuffer[4]);
                                    currentAdress = startAdress;
                                }
                            }
                            // The data length is the count minus three address bytes and the
                            // checksum. This also holds for S1 lines, because their count was
                            // raised and a zero address byte inserted above.
                            byte n = (byte)(bbuffer[1] - 0x04);

                            // A block is flushed before it grows past maxRecordLen. Example: with
                            // 128 and 16 data bytes per line, eight lines fill 128 bytes and the
                            // ninth line starts a new block at its own address.
                            if ((j + n) > maxRecordLen)
                            {
                                _recordList.Add(new MotorolaS2Record(
                                                        (byte)'2', (byte)j,
                                                         startAdress, xbuffer));
                                _countOfBytes += j;
                                j = 0;
                                startAdress = (uint)((bbuffer[2] << 16) + 
                                              (bbuffer[3] << 8) + bbuffer[4]);
                                currentAdress = startAdress;
                            }
                            // Advances the expected address by the bytes appended now, so the next
                            // line counts as contiguous only if it starts right after this one.
                            currentAdress += (uint)n;

                            // xbuffer is reused for every block. MotorolaS2Record copies its bytes
                            // on creation, so records already flushed are not changed by later
                            // lines.
                            System.Array.Copy(bbuffer, 5, xbuffer, j, n);
                            j += n;
                            break;
                        case (byte)'8':
                        case (byte)'9':
                            // An S8/S9 end record flushes any pending block, adds the end record
                            // and stops reading, so lines after it are ignored.
                            if (j > 0)
                            {
                                MotorolaS2Record record = new 
                                                MotorolaS2Record((byte)'2',
                                                    (byte)j, startAdress, 
                                                                 xbuffer);
                                _recordList.Add(record);
                                _countOfBytes += j;
                                j = 0;
                            }
                            uint adress = (uint)((bbuffer[2] << 8) + bbuffer[3]);
                            byte count1 = (byte)(bbuffer[1] - 3);
                            byte[] pbuffer1 = new byte[count1];
                            System.Array.Copy(bbuffer, 4, pbuffer1, 0, count1);

                            MotorolaS2Record record2 = new 
                                        MotorolaS2Record(bbuffer[0], 
                                                 count1, 
                                                 adress, pbuffer1);
                            _recordList.Add(record2);
                            _countOfBytes += count1;
                            exitLoop = true;
                            break;

                        // Only S0, S1, S2, S8 and S9 are accepted; any other type throws.
                        default:
                        {
                            _errorState = 2;
                            StringBuilder sb = new StringBuilder();
                            sb.AppendFormat("MotorolaS2File: "
                                + "unknown Type {0} found in Line {1}",
                                bbuffer[0], lines);
                            throw new DeviceException(
                                DeviceErrorCode.FirmwareUpdateError,
                                sb.ToString());
                        }
                    }
                }
            }
            // Every parse error throws before this point, so a file that loads completely is
            // always marked valid.
            _isValid = (_errorState == 0);
        }

        public void GoToHead()
        {
            _recordListIndex = 0;
        }

        public MotorolaS2Record GetNextRecord()
        {
            if (_recordListIndex < _recordList.Count)
            {
                // Returns records in file order, then null once the list is exhausted.
                return (MotorolaS2Record)
                                  _recordList[_recordListIndex++];
            }
            else
                return null;
        }

        /// <summary>
        /// Turns the next record into a telegram. Byte 0 is the kind (0 header, 1 data, 2 end),
        /// bytes 1..4 are the address big-endian, byte 5 is the count, then the data follows.
        /// Returns the telegram length, or 0 with a null buffer when no record is left or its type
        /// is unknown. Example: 16 data bytes at 0x012340 give 01 00 01 23 40 10 followed by the
        /// data, length 22.
        /// </summary>
        public uint GetNextTelegram(
                            out byte[] buffer,
                            out uint dwAdress)
        {
            // Shares the cursor with GetNextRecord; call GoToHead to start again from the first
            // record.
            MotorolaS2Record record = GetNextRecord();
            if (record != null)
            {
                // Starts at 1 for the one-byte end telegram, which does not set it.
                uint nBufferCount = 1;
                switch (record.Type)
                {
                    case (byte)'0':
                        buffer = new byte[record.Count + 6];
                        buffer[0] = 0;
                        buffer[1] = (byte)((record.Address & 0xff000000) >> 24);
                        buffer[2] = (byte)((record.Address & 0x00ff0000) >> 16);
                        buffer[3] = (byte)((record.Address & 0x0000ff00) >> 8);
                        buffer[4] = (byte)(record.Address & 0x000000ff);
                        buffer[5] = record.Count;
                        if (record.Count > 0)
                        {
                            System.Array.Copy(record.Data, 0, buffer,
                                6, record.Count);
                        }
                        nBufferCount = (uint)(6 + record.Count);
                        // dwAdress is 0 for a header, the record address for data, and 0xFFFFFFFF
                        // for the end telegram.
                        dwAdress = 0;
                        break;
                    case (byte)'2':
                        buffer = new byte[record.Count + 6];
                        buffer[0] = 1;
                        buffer[1] = (byte)((record.Address & 0xff000000) 
                                                                        >> 24);
                        buffer[2] = (byte)((record.Address & 0x00ff0000) 
                                                                        >> 16);
                        buffer[3] = (byte)((record.Address & 0x0000ff00) 
                                                                         >> 8);
                        buffer[4] = (byte)(record.Address & 0x000000ff);
                        buffer[5] = record.Count;
                        System.Array.Copy(record.Data, 0, buffer,
                          6, record.Count);
                        nBufferCount = (uint)(6 + record.Count);
                        dwAdress = record.Address;
                        break;
                    case (byte)'8':
                    case (byte)'9':
                        buffer = new byte[1];
                        buffer[0] = 2;
                        dwAdress = 0xffffffff;
                        break;
                    default:
                        buffer = null;
                        dwAdress = 0;
                        nBufferCount = 0;
                        break;
                }
                return nBufferCount;
            }
            else
            {
                buffer = null;
                dwAdress = 0;
                return 0;
            }
        }

        public bool IsValidFile()
        {
            return _isValid;
        }

        public int CountOfBytes
        {
            get { return _countOfBytes; }
        }

        public int CountOfRecords
        {
            get { return _recordList.Count; }
        }

        public static bool FileIsValid(string fileName)
        {
            // Uses a default merge length of 128 bytes per block.
            return FileIsValid(fileName, 128);
        }

        public static bool FileIsValid(
                string fileName,
                int maxRecordLength)
        {
            // Parsing runs in the constructor, so a missing or malformed file throws here instead
            // of returning false.
            HexFile hexFile = new HexFile(fileName, maxRecordLength);
            return hexFile.IsValidFile();
        }
    }
    #endregion
}
