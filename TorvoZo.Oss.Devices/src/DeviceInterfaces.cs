// Interfaces of the device framework that the first commit implements and calls but does not
// hold; written from their implementations (the "#region IXxx Members" blocks) and their callers.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// A device as the applications see it (implemented by <see cref="Device"/>).
    /// </summary>
    public interface IDevice : IVersionInfoProvider, IStateful, IDisposable
    {
        DeviceConfig Configuration { get; set; }
        string Name { get; set; }
        string PortName { get; }
        PowerState PowerState { get; }
        DeviceBusyState DeviceBusyState { get; }
        DeviceState DeviceState { get; }
        DeviceCapabilities Capabilities { get; }

        event EventHandler<StateChangedEventArgs> StateChanged;
        event EventHandler<NotifySentEventArgs> NotifySent;

        bool IsOnline();
        void SetDeviceBusyState(DeviceBusyState newState);
        void Initialize(DeviceInitializeOptions deviceInitOptions);
        void Shutdown();
        IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions, AsyncCallback finishedCallback);
        void EndInitialize(IAsyncResult ar);
        bool IsInitialized();
        void CheckInitialized();
        bool WaitUntilInitialized(int timeout);
        bool IsAlive();
        void ActivateKeepAliveService();
        void DeactivateKeepAliveService();
        bool Claim();
        bool Claim(int timeout);
        void Release();
        bool IsClaimed();
        void CheckClaimed();
        void CheckInitializedAndOnlineAndClaimed();
        bool SupportsInterface(Type interfaceType);
        string RetrieveXmlData();
    }

    /// <summary>
    /// Creates devices from their configuration; registered with <see cref="DeviceFactory"/>.
    /// </summary>
    public interface IDeviceFactory
    {
        Device CreateDevice(DeviceConfig deviceConfig);
        Device CreateDevice(DeviceConfig deviceConfig, bool autoInitialize);
    }

    /// <summary>
    /// A device that reads data carriers.
    /// </summary>
    public interface IDataCarrierReader
    {
        bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna);
        DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout);
        DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout);
    }

    /// <summary>
    /// A device that writes data carriers.
    /// </summary>
    public interface IDataCarrierWriter
    {
        void WriteDataCarrier(DataCarrier dataCarrier);
    }

    /// <summary>
    /// A device that reads tickets in the background (one read or continuously).
    /// </summary>
    public interface IDataCarrierReaderAsync
    {
    }

    /// <summary>
    /// A reader whose reads run in three steps (begin, read, end), used by the read task factory.
    /// </summary>
    public interface IDataCarrierReaderAsyncExtension
    {
        void BeginReadDataCarrierAsync(TicketFeedParams feedParams, DataCarrierReadParams readParams, out object state);
        DataCarrierReadResult DoReadDataCarrierAsync(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout, object state);
        void EndReadDataCarrierAsync(TicketFeedParams feedParams, DataCarrierReadParams readParams, object state);
    }

    /// <summary>
    /// A device with a cleaning cycle.
    /// </summary>
    public interface ICleanable
    {
        void StartCleaningCycle();
        void StartCleaningCycle(int feedTimeout);
    }

    /// <summary>
    /// A device with a ticket drawer.
    /// </summary>
    public interface IDrawer
    {
        void OpenDrawer();
        DrawerState GetDrawerState();
    }

    /// <summary>
    /// A thermo ticket printer.
    /// </summary>
    public interface IThermoPrinter
    {
        int WarmUpState { get; }
        bool IsWarmUpEnabled();
        void SetWarmUpEnabled(bool enable);
    }

    /// <summary>
    /// A printer that erases thermo-rewritable tickets.
    /// </summary>
    public interface IThermoEraser
    {
    }

    /// <summary>
    /// A device with a signal light.
    /// </summary>
    public interface ILight
    {
        void LightOff();
        void LightOn(LightColor color);
        void LightBlink(LightColor color);
        void LightBlink(LightColor color1, LightColor color2);
        void LightBlink(LightColor color1, int onTime1, LightColor color2, int onTime2);
    }

    /// <summary>
    /// A device with input and output ports.
    /// </summary>
    public interface IIOPortProvider
    {
        InputPortStatus GetInputPortStatus();
        void SetOutputPort(int port, bool onOff, int duration);
    }

    /// <summary>
    /// A device whose BLL4 reader takes permission tables, chip ids and config records.
    /// </summary>
    public interface IBll4Configurator
    {
        void ClearPermissionTable();
        void SetPermissionTable(Bll4PermissionTable table);
        void ApplyPermissionTable(Bll4PermissionTable table);
        void ClearChipIds();
        void SetChipIds(params int[] chipIds);
        void ApplyChipIds(params int[] chipIds);
        List<Bll4ConfigRecord> GetConfigRecords();
        void SetConfigRecords(List<Bll4ConfigRecord> configRecords);
        void ClearConfigRecords();
    }

    /// <summary>
    /// The message layer a BLL4 reader is spoken to through (framing over a communication).
    /// </summary>
    public interface IBll4MessageCommunication
    {
        byte[] SendMessage(byte[] message, int length, int timeout);
    }

    /// <summary>
    /// A device that takes its configuration after construction.
    /// </summary>
    public interface IConfigurable
    {
        DeviceConfig Configuration { get; set; }
    }

    /// <summary>
    /// An operation running in the background (see <see cref="AsyncOperation"/>).
    /// </summary>
    public interface IAsyncOperation
    {
    }

    /// <summary>
    /// The Co460 coder family (and the simulated coder, which plays one).
    /// </summary>
    public interface ICo460Device
    {
        void EraseMagneticTicket(bool eject);
        void WriteMagneticStripeData(DataCarrier dataCarrier, DataCarrierWriteParams writeParams);
        void DiscardTicket();
        void DiscardTicket(bool suppressExc);
        void DiscardTicket(TicketPosition destination);
        void DiscardTicket(TicketPosition destination, bool suppressExc);
        void DiscardAllTickets();
        void DiscardAllTickets(bool suppressExc);
        void DiscardAllTickets(TicketPosition destination);
        void DiscardAllTickets(TicketPosition destination, bool suppressExc);
        void SetScannerLedLightIntensity(Co460.ScannerLedPosition ledPosition, int visibleIntensity, int infraredIntensity);
        void SwitchBarcodeScannerIRLed(bool onOff);
        Co460.MagneticDataSettings GetMagneticDataSettings();
        Co460.MagneticDataSample GetMagneticDataSample(int offset, int size);
        MagneticTrackInfo RetrieveMagneticTrackInfo();
        void MoveTicket(float velocity, float distance);
        bool IsEquippedWith(Co460.UtilisationBits hardware);
        Co460.Utilisation GetDeviceEquipment();
        Co460.Utilisation RetrieveDeviceEquipment();
        Co460.CardPositions RetrieveCardPositions();
        void Reconfigure();
        void StartCalibrationCycle(int feedTimeout);
    }

    /// <summary>
    /// Extended commands of the Co460 coders.
    /// </summary>
    public interface ICo460Extension
    {
    }

    /// <summary>
    /// A sub-device of a Co460 coder (BLL4 reader, keycard stacker).
    /// </summary>
    public interface ICo460SubDevice
    {
    }

    /// <summary>
    /// The SD905 reader.
    /// </summary>
    public interface ISD905Device : IDataCarrierReader, IDataCarrierWriter
    {
        DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType);
    }

    /// <summary>
    /// The SD805 reader.
    /// </summary>
    public interface ISD805Device
    {
    }

    /// <summary>
    /// The KeyDetector Duo reader.
    /// </summary>
    public interface IKeyDetectorDuoDevice
    {
    }

    /// <summary>
    /// The KeyDetector gate reader.
    /// </summary>
    public interface IKeyDetectorGateDevice
    {
    }

    /// <summary>
    /// The mobile reader gate.
    /// </summary>
    public interface IMobileReaderGateDevice
    {
    }

    /// <summary>
    /// The Evolis card printer.
    /// </summary>
    public interface IEvolisPrinterDevice
    {
    }

    /// <summary>
    /// The print@home ticket reader.
    /// </summary>
    public interface IPrintAtHomeReaderDevice : IDataCarrierReader, IDataCarrierReaderAsync, IDataCarrierReaderAsyncExtension
    {
        bool IsWirelessConnection();
        string DeviceSerialNumber { get; }
        string DeviceId { get; }
    }
}
