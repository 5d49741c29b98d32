/*
 * Client-side facade for the reader: each public member checks the state inherited from
 * ClientDevice and forwards to the attached PrintAtHomeReaderDeviceSO, which CreateServiceObject
 * builds from the configuration. Blocking reads stamp this instance on the returned result.
 * Asynchronous ticket reads go through the inherited Start…ReadTicketImpl helpers, and continuous
 * reads report each result by firing DataCarrierRead asynchronously. Reads and firmware updates
 * need a claimed device, plain queries only an initialized one, and firmware-update lookups also
 * need it online.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using TorvoZo.Communications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Common.Trace;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices
{
    public class PrintAtHomeReaderDevice : ClientDevice, IPrintAtHomeReaderDevice
    {
        public PrintAtHomeReaderDevice()
        {
        }

        /// <summary>
        /// Name is copied from config.Name once, when the device is constructed.
        /// </summary>
        public PrintAtHomeReaderDevice(PrintAtHomeReaderConfig config)
        {
            if (config == null) throw new ArgumentNullException(nameof(config));

            this.Configuration = config;
            this.Name = config.Name;
        }

        protected override DeviceConfig CreateDefaultConfig()
        {
            return new PrintAtHomeReaderConfig();
        }

        /// <summary>
        /// Shutdown runs only on explicit disposal and only while Disposed is false. The finally
        /// block disposes the base even if Shutdown throws.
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
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The service object is built from config alone; the comm argument is ignored.
        /// </summary>
        public override DeviceSO CreateServiceObject(Communication comm, DeviceConfig config)
        {
            return new PrintAtHomeReaderDeviceSO(config);
        }

        /// <summary>
        /// Direct cast. OnDeviceAttach rejects every other service object type, so the cast holds
        /// once a service object is attached.
        /// </summary>
        private PrintAtHomeReaderDeviceSO SO
        {
            get
            {
                return (PrintAtHomeReaderDeviceSO)this.DeviceSO;
            }
        }

        /// <summary>
        /// Only validates the type; no service object events are subscribed here.
        /// </summary>
        protected override void OnDeviceAttach(DeviceSO deviceSO)
        {
            if (deviceSO == null) throw new ArgumentNullException("deviceSO");

            if (!(deviceSO is PrintAtHomeReaderDeviceSO))
            {
                throw new InvalidOperationException("Wrong device type, must be of type 'PrintAtHomeReaderDeviceSO'");
            }

            base.OnDeviceAttach(deviceSO);
        }

        protected override void OnDeviceDetach(DeviceSO deviceSO)
        {
            if (deviceSO is null) throw new ArgumentNullException(nameof(deviceSO));

            if (!(deviceSO is PrintAtHomeReaderDeviceSO))
            {
                throw new InvalidOperationException("Wrong device type, must be of type 'PrintAtHomeReaderDeviceSO'");
            }

            base.OnDeviceDetach(deviceSO);
        }

        #region IDataCarrierDeviceDetection Members

        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
        {
            this.CheckInitialized();
            return this.SO.DetermineSingleReadPosition(ticketMediaType);
        }

        #endregion


        #region IDataCarrierReader Members / Blocking

        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            this.CheckClaimed();

            // ReadingDevice is set on the returned result so consumers can tell which device
            // produced it.
            var result = SO.ReadDataCarrier(feedParams, readParams, timeout);
            result.ReadingDevice = this;
            return result;
        }

        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            this.CheckClaimed();

            var result = this.SO.ReadDataCarrier(readParams, timeout);
            result.ReadingDevice = this;
            return result;
        }

        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            this.CheckClaimed();
            return SO.IsDataCarrierPresent(antenna);
        }

        #endregion


        #region IDataCarrierReader Members / Asynchronous

        public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;

        /// <summary>
        /// Raises the event synchronously on the caller's thread, whereas the continuous-read path
        /// uses EventsHelper.FireAsync.
        /// </summary>
        protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
        {
            if (this.DataCarrierRead != null) this.DataCarrierRead(this, args);
        }

        void ReadingDevice_AsyncReadTicketFinished(DataCarrierReadEventArgs args)
        {
            EventsHelper.FireAsync(this.DataCarrierRead, this, args);
        }

        /// <summary>
        /// A missing DataCarrierRead handler is only traced at verbose level, and the read still
        /// starts. Arguments are validated before the claim check.
        /// </summary>
        public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams)
        {
            if (feedParams is null) throw new ArgumentNullException(nameof(feedParams));
            if (readParams is null) throw new ArgumentNullException(nameof(readParams));
            if (this.DataCarrierRead == null)
            {
                Trace.Write("PrintAtHomeReaderDevice.StartReadTicket() - no event handler defined!", TraceLevel.Verbose, TraceGroup, "CDL");
            }

            this.CheckClaimed();
            return this.StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, null);
        }

        public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, CancellationToken cancelToken)
        {
            if (feedParams is null) throw new ArgumentNullException(nameof(feedParams));
            if (readParams is null) throw new ArgumentNullException(nameof(readParams));
            if (this.DataCarrierRead == null)
            {
                Trace.Write("PrintAtHomeReaderDevice.StartReadTicket() - no event handler defined!", TraceLevel.Verbose, TraceGroup, "CDL");
            }

            this.CheckClaimed();
            return this.StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, cancelToken, null);
        }

        /// <summary>
        /// Unlike the other overloads, this one traces neither a missing handler nor a missing
        /// callback.
        /// </summary>
        public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, CancellationToken cancelToken, Action<DataCarrierReadEventArgs> finishedCallback)
        {
            if (feedParams is null) throw new ArgumentNullException(nameof(feedParams));
            if (readParams is null) throw new ArgumentNullException(nameof(readParams));

            this.CheckClaimed();
            return this.StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, cancelToken, finishedCallback);
        }

        /// <summary>
        /// Each completed read is handed to ReadingDevice_AsyncReadTicketFinished, which fires
        /// DataCarrierRead asynchronously. Nothing is returned to the caller, so the event is the
        /// only way to see results.
        /// </summary>
        public void StartReadTicketContinuous(TicketFeedParams feedParams, DataCarrierReadParams readParams)
        {
            if (feedParams is null) throw new ArgumentNullException(nameof(feedParams));
            if (readParams is null) throw new ArgumentNullException(nameof(readParams));
            if (this.DataCarrierRead == null)
            {
                Trace.Write("PrintAtHomeReaderDevice.StartReadTicketContinuous() - no event handler defined!", TraceLevel.Verbose, TraceGroup, "CDL");
            }

            this.CheckClaimed();
            this.StartContinuousReadTicketImpl(this, feedParams, readParams, TraceGroup, this.ReadingDevice_AsyncReadTicketFinished);
        }

        public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, Action<DataCarrierReadEventArgs> finishedCallback)
        {
            if (feedParams is null) throw new ArgumentNullException(nameof(feedParams));
            if (readParams is null) throw new ArgumentNullException(nameof(readParams));
            if (finishedCallback == null)
            {
                Trace.Write("PrintAtHomeReaderDevice.StartReadTicket() - no finished callback specified!", TraceLevel.Verbose, TraceGroup, "CDL");
            }

            this.CheckClaimed();
            return this.StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, finishedCallback);
        }

        /// <summary>
        /// Performs no state check, so it can be called on a device that is not claimed; 1000 is
        /// handed to StopReadTicketImpl unchanged.
        /// </summary>
        public void StopReadTicket()
        {
            StopReadTicketImpl(TraceGroup, 1000);
        }

        public IAsyncResult ReadTicketAsyncOperation
        {
            get
            {
                return this.ReadTicketAsyncOperationImpl;
            }
        }

        #endregion

        #region IDataCarrierReaderAsync Members

        /// <summary>
        /// Needs only initialization, unlike ReadDataCarrier, which needs a claim.
        /// </summary>
        public void BeginReadDataCarrierAsync(TicketFeedParams feedParams, DataCarrierReadParams readParams, out Object state)
        {
            this.CheckInitialized();
            SO.BeginReadDataCarrierAsync(feedParams, readParams, out state);
        }

        public void EndReadDataCarrierAsync(TicketFeedParams feedParams, DataCarrierReadParams readParams, object state)
        {
            this.CheckInitialized();
            SO.EndReadDataCarrierAsync(feedParams, readParams, state);
        }

        #endregion

        #region IDataCarrierReaderAsyncExtension Members

        public DataCarrierReadResult DoReadDataCarrierAsync(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout, Object state)
        {
            this.CheckInitialized();
            return this.SO.DoReadDataCarrierAsync(feedParams, readParams, timeout, state);
        }

        #endregion

        #region IPrintAtHomeReaderDevice Members

        public override string PortName
        {
            get
            {
                return ((PrintAtHomeReaderConfig)this.Configuration).PortName;
            }
        }

        public bool IsWirelessConnection()
        {
            this.CheckInitialized();
            return this.SO.IsWirelessConnection();
        }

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

        #region IUpdatable Members

        public FileFilterCollection CreateFirmwareFileNameFilter()
        {
            this.CheckInitialized();
            return this.SO.CreateFirmwareFileNameFilter();
        }

        public bool IsFirmwareFileNameCorrect(string fileName)
        {
            this.CheckInitialized();
            return this.SO.IsFirmwareFileNameCorrect(fileName);
        }

        public bool CanHandleFirmwareFile(string fileName)
        {
            this.CheckInitialized();
            return this.SO.CanHandleFirmwareFile(fileName);
        }

        /// <summary>
        /// The update lookups need the device online as well as initialized.
        /// </summary>
        public Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
        {
            this.CheckInitialized();
            this.CheckOnline();
            return this.SO.CollectFirmwareUpdate(directoryName, searchOption);
        }

        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
        {
            this.CheckInitialized();
            this.CheckOnline();
            return this.SO.CheckFirmwareUpdate(directory);
        }

        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
        {
            this.CheckInitialized();
            this.CheckOnline();
            return this.SO.CheckFirmwareUpdate(directory, searchOption);
        }

        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion)
        {
            this.CheckInitialized();
            this.CheckOnline();
            return this.SO.CheckFirmwareUpdate(directory, searchOption, useDirectoryVersion);
        }

        /// <summary>
        /// Actually applying an update requires a claim instead of an online check.
        /// </summary>
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
            this.CheckClaimed();
            this.SO.UpdateFirmware(firmwareUpdate);
        }

        public void UpdateFirmware(string fileName)
        {
            this.CheckClaimed();
            this.SO.UpdateFirmware(fileName);
        }

        public void UpdateFirmware(string fileName, int subDeviceId)
        {
            this.CheckClaimed();
            this.SO.UpdateFirmware(fileName, subDeviceId);
        }

        #endregion
    }
}
