// The BLL4 card reader (the reader module of the coders, printers and ticket readers), which the
// first commit uses but does not hold: written from its callers (members used only). Its data
// structures and the logic the callers rest on are real; the reader's command bytes are not in the
// first commit, so the commands that would go to the reader raise a DeviceException
// (DeviceErrorCode.Unsupported) instead of inventing a protocol.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// The BLL4 card reader, spoken to through a BLL4 message layer.
    /// </summary>
    public partial class Bll4 : BaseDevice
    {
        private readonly IBll4MessageCommunication _msgComm;
        private readonly object _synchronizer;

        protected Bll4()
        {
        }

        public Bll4(IBll4MessageCommunication msgComm, object synchronizer)
        {
            _msgComm = msgComm;
            _synchronizer = synchronizer;
        }

        /// <summary>The message layer the reader is spoken to through.</summary>
        protected internal IBll4MessageCommunication MsgCommunication
        {
            get { return _msgComm; }
        }

        protected IBll4MessageCommunication MessageCommunication
        {
            get { return _msgComm; }
        }

        /// <summary>Shared with the device the reader is built into.</summary>
        protected object ReaderSynchronizer
        {
            get { return _synchronizer; }
        }

        /// <summary>
        /// Raised by the commands that would go to the reader: their bytes are not known here.
        /// </summary>
        protected static DeviceException CommandNotAvailable(string command)
        {
            return new DeviceException(DeviceErrorCode.Unsupported, "BLL4 command not available: " + command);
        }

        public override string TraceGroup
        {
            get { return "BLL4"; }
        }

        /// <summary>
        /// The device the reader is built into sets the reader's version information.
        /// </summary>
        internal new void ApplyVersionInformation(string deviceTypeName, string deviceBoardId, string deviceSerialNumber,
            Version firmwareVersion, DateTime firmwareVersionDate, string versionString, DeviceTypeInformation typeInformation, bool bootKernel)
        {
            base.ApplyVersionInformation(deviceTypeName, deviceBoardId, deviceSerialNumber, firmwareVersion, firmwareVersionDate,
                versionString, typeInformation, bootKernel);
        }

        /// <summary>
        /// The device the reader is built into clears the reader's version information.
        /// </summary>
        internal new void ResetVersionInformation()
        {
            base.ResetVersionInformation();
        }

        public virtual void UpdateFirmware(string fileName) { throw CommandNotAvailable("UpdateFirmware"); }

        public override ulong CreateUniqueID()
        {
            ulong id;
            return ulong.TryParse(SerialNumber, out id) ? id : 0;
        }

        public override bool IsAlive()
        {
            throw CommandNotAvailable("IsAlive");
        }

        public override void Connect()
        {
            ConnectImpl();
        }

        public override void ConnectImpl()
        {
            throw CommandNotAvailable("Connect");
        }

        public override void Disconnect()
        {
        }

        protected override DeviceTypeInformation CreateTypeInformation()
        {
            return CreateTypeInformation(VersionString);
        }

        internal virtual DeviceTypeInformation CreateTypeInformation(string bll4VersionString)
        {
            return new DeviceTypeInformation();
        }

        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            return new List<SerialNumberInfo>();
        }

        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            return new List<VersionInfo>();
        }

        /// <summary>
        /// Prefix of the firmware files of the reader's device type; empty when it has none.
        /// </summary>
        public virtual string CreateFirmwareFilePrefix(ExtendedVersionInfo extVersionInfo)
        {
            return string.Empty;
        }

        /// <summary>
        /// The update of exactly the given version among <paramref name="fus"/>; none here.
        /// </summary>
        public virtual FirmwareUpdate FindExactFirmwareUpdate(Collection<FirmwareUpdate> fus, string filePrefix,
            string fileExtension, Version version)
        {
            return null;
        }

        /// <summary>
        /// An error reply starts with 'F' (0x46) and carries its code in the second byte.
        /// </summary>
        protected static bool IsErrorMessage(byte[] msg)
        {
            return (msg != null) && (msg.Length > 1) && (msg[0] == 0x46);
        }

        /// <summary>
        /// Checks a response of the reader: an empty one means no answer, an error reply is raised.
        /// </summary>
        public virtual void CheckResponse(byte[] response)
        {
            if (response == null || response.Length == 0)
            {
                throw new DeviceException(DeviceErrorCode.MessageNoResponse);
            }
            if (IsErrorMessage(response) && (Bll4ErrorCode)response[1] != Bll4ErrorCode.NoError)
            {
                throw new Bll4DeviceException((Bll4ErrorCode)response[1]);
            }
        }

        /// <summary>
        /// Whether a data carrier is on the read unit: its serial number can be read.
        /// </summary>
        public virtual bool IsDataCarrierPresent(ReadUnit readUnit)
        {
            return Read(readUnit, ReadFlags.SerialNumberOnly).Count > 0;
        }

        public virtual PhysicalCardDataCollection Read(ReadUnit readUnit, ReadFlags readFlags)
        {
            throw CommandNotAvailable("Read");
        }

        public virtual void DeleteLayer(Directory directory, int layerNumber)
        {
            throw CommandNotAvailable("DeleteLayer");
        }

        public virtual uint GetId() { throw CommandNotAvailable("GetId"); }
        public virtual string GetStatusInfo() { throw CommandNotAvailable("GetStatusInfo"); }
        public virtual string GetStatusInfo(StatusCmdOption option) { throw CommandNotAvailable("GetStatusInfo"); }
        public virtual void GetSetupParam(int parameter) { throw CommandNotAvailable("GetSetupParam"); }
        public virtual void WaitUntilReady(int timeout) { throw CommandNotAvailable("WaitUntilReady"); }

        /// <summary>
        /// The version of the reader's board or application firmware (command 0x0A, BLL4 V3).
        /// </summary>
        public virtual SioVersionInfo GetNewVersionInfo(NewVersionRequest request)
        {
            byte[] buffer = new byte[2];
            buffer[0] = 0x0A;
            buffer[1] = (byte)request;
            SioVersionInfo versionInfo;
            lock (ReaderSynchronizer ?? Synchronizer)
            {
                byte[] response = MessageCommunication.SendMessage(buffer, buffer.Length, 2000);
                CheckResponse(response);
                if (response[0] != 0x0A)
                {
                    throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
                }
                if (response.Length <= 5)
                {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }
                versionInfo = new SioVersionInfo(response);
            }
            return versionInfo;
        }

        public virtual BootloaderVersionInfo CreateBootloaderVersionInfo(string deviceType, string deviceId, DateTime versionDate)
        {
            throw CommandNotAvailable("CreateBootloaderVersionInfo");
        }

        public virtual ScriptPackageVersionInfo CreateScriptPackageVersionInfo(string deviceType, string deviceId, DateTime versionDate)
        {
            throw CommandNotAvailable("CreateScriptPackageVersionInfo");
        }

        public virtual Collection<FirmwareUpdate> FilterFirmwareUpdatesSd80x(ApplicationVersionInfo applicationVersionInfo,
            ScriptPackageVersionInfo scriptPackageVersionInfo, FirmwareUpdate bootloaderUpdate, FirmwareUpdate applicationUpdate,
            FirmwareUpdate scriptUpdate, Collection<FirmwareUpdate> firmwareUpdates)
        {
            throw CommandNotAvailable("FilterFirmwareUpdatesSd80x");
        }

        public virtual void ClearChipIds() { throw CommandNotAvailable("ClearChipIds"); }
        public virtual void SpecifyChipIds(params int[] chipIds) { throw CommandNotAvailable("SpecifyChipIds"); }

        public void SpecifyChipIds(ChipIdCollection chipIds)
        {
            int[] ids = new int[chipIds.Count];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = (int)chipIds[i];
            }
            SpecifyChipIds(ids);
        }

        public virtual void ClearPermissionTable() { throw CommandNotAvailable("ClearPermissionTable"); }

        public void SetPermissionTable(Bll4PermissionTable table)
        {
            SetPermissionTable(table, true);
        }

        public virtual void SetPermissionTable(Bll4PermissionTable table, bool clearBefore) { throw CommandNotAvailable("SetPermissionTable"); }

        public virtual void ClearConfigRecords() { throw CommandNotAvailable("ClearConfigRecords"); }
        public virtual void SetConfigRecords(Bll4ConfigRecord[] configRecords) { throw CommandNotAvailable("SetConfigRecords"); }
        public virtual Bll4ConfigRecord[] GetConfigRecords() { throw CommandNotAvailable("GetConfigRecords"); }

        /// <summary>The config records the reader holds.</summary>
        public static List<Bll4ConfigRecord> GetConfigRecordsFromBll4Device(Bll4 bll4Device)
        {
            return new List<Bll4ConfigRecord>(bll4Device.GetConfigRecords());
        }

        /// <summary>Replaces the config records of the reader by <paramref name="configRecords"/>.</summary>
        public static void SetConfigRecordsToBll4Device(Bll4 bll4Device, List<Bll4ConfigRecord> configRecords)
        {
            bll4Device.ClearConfigRecords();
            if (configRecords != null && configRecords.Count > 0)
            {
                bll4Device.SetConfigRecords(configRecords.ToArray());
            }
        }

        /// <summary>
        /// The permission table of an access system; an empty one for Off. The tables of the other
        /// access systems are kept in the readers and are not in the first commit.
        /// </summary>
        public static Bll4PermissionTable CreatePermissionTable(AccessSystemConfig accessSystemConfig)
        {
            if (accessSystemConfig == AccessSystemConfig.Off)
            {
                return new Bll4PermissionTable();
            }
            throw CommandNotAvailable("CreatePermissionTable(" + accessSystemConfig + ")");
        }

        public virtual Directory ReadDirectory(ReadUnit readUnit, ReadFlags readFlags) { throw CommandNotAvailable("ReadDirectory"); }
        public virtual Layer ReadLayer(Directory directory, byte layerNumber) { throw CommandNotAvailable("ReadLayer"); }
        public virtual PhysicalCardDataCollection ReadTorvoZo(ReadUnit readUnit, ReadFlags readFlags) { throw CommandNotAvailable("ReadTorvoZo"); }
        public virtual PhysicalCardDataCollection ReadTorvoZo(PhysicalCardDataCollection cardDatas) { throw CommandNotAvailable("ReadTorvoZo"); }
        public virtual PhysicalCardDataCollection ReadFreeSpace(uint chipId, ulong serialNumber, ReadUnit readUnit) { throw CommandNotAvailable("ReadFreeSpace"); }
        public virtual PhysicalCardDataCollection ReadFreeSpace(PhysicalCardDataCollection cardDatas) { throw CommandNotAvailable("ReadFreeSpace"); }
        public virtual FreeSpaceDirectory ReadFreeSpaceDirectory(uint chipId, ulong serialNumber, ReadUnit readUnit) { throw CommandNotAvailable("ReadFreeSpaceDirectory"); }
        public virtual FreeSpaceLayer ReadFreeSpaceLayer(FreeSpaceDirectory directory, FreeSpaceDirectoryEntry directoryEntry) { throw CommandNotAvailable("ReadFreeSpaceLayer"); }
        public virtual OnlineId ReadOnlineId(ReadUnit readUnit, OnlineIdReadFlags readFlags) { throw CommandNotAvailable("ReadOnlineId"); }
        public virtual TransactionCounter ReadTransactionCounter(ReadUnit readUnit) { throw CommandNotAvailable("ReadTransactionCounter"); }
        public virtual byte[] SendIsoCommand(byte[] isoCommand) { throw CommandNotAvailable("SendIsoCommand"); }
        public virtual int CreateLayer(Directory directory, int applicationNumber, int companyNumber, LayerData layerData, WriteFlags writeFlags) { throw CommandNotAvailable("CreateLayer"); }
        public virtual int CreateLayer(FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData) { throw CommandNotAvailable("CreateLayer"); }
        public virtual void WriteLayer(Directory directory, int layerNumber, int applicationNumber, int companyNumber, LayerData layerData, WriteFlags writeFlags) { throw CommandNotAvailable("WriteLayer"); }
        public virtual void WriteLayer(FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData) { throw CommandNotAvailable("WriteLayer"); }
        public virtual void DeleteLayer(FreeSpaceDirectory directory, int layerNumber) { throw CommandNotAvailable("DeleteLayer"); }
        public virtual int ReserveLayer(Directory directory, int fixDataBitsCount, int varDataBitsCount, WriteFlags writeFlags) { throw CommandNotAvailable("ReserveLayer"); }
        public virtual void CancelLayerReservation(Directory directory, int layerNumber) { throw CommandNotAvailable("CancelLayerReservation"); }
    }

    /// <summary>
    /// Base of the BLL4 readers built into a device (Co460, Opos printers, SD905).
    /// </summary>
    public abstract class Bll4BaseDevice : Bll4
    {
        protected Bll4BaseDevice()
        {
        }

        protected Bll4BaseDevice(IBll4MessageCommunication msgComm, object synchronizer)
            : base(msgComm, synchronizer)
        {
        }
    }
}
