// The BLL4 card reader (the reader module of the coders, printers and ticket readers), which the
// first commit uses but does not hold: written from its callers (members used only).
// A message goes over IBll4MessageCommunication (TicketReaderFamilyIO, KeyDetectorDuoIO, ...): its
// first byte is the command; the reader answers with the command byte and its data, or with 'F'
// (0x46) and a Bll4ErrorCode (0x80: no error). The version query 0x0A is the first commit's; the
// other commands are this layer's own numbering (numbers high byte first):
//   0x0A r                 version (r: NewVersionRequest) -> 0x0A, product id (8 ASCII), firmware
//                          type ('A' application, 'B' boot kernel), version "MMmmbb", change date
//                          "yyyyMMdd"
//   0x10                   id -> 0x10, id (4)
//   0x11 / 0x12 n id...    clear the chip ids / add n chip ids (2 each) -> 'F' 0x80
//   0x13 / 0x14 n entry... clear the permission table / add n entries (5 bytes each) -> 'F' 0x80
//   0x20 unit(2) flags(2)  directory of the card on the read unit -> 0x20, chip id (4), serial
//                          number (8), n, n x (layer, application (2), company (2))
//   0x21 unit(2) serial(8) layer            -> 0x21, layer, application (2), company (2), fixed
//                          data bits (2), fixed data, variable data bits (2), variable data
//   0x22 unit(2) serial(8) layer application(2) company(2) write flags, the data as in 0x21:
//                          writes the layer (made when the card has none) -> 'F' 0x80
//   0x23 unit(2) serial(8) layer            deletes the layer -> 'F' 0x80
// A card that can't be read answers 'F' 0x8D (ReadError). The boot loader (TicketReaderFamily) takes
// the first commit's boot messages: 'a' 0x04, S-record lines framed 0x1F ... CR LF 0x04 (answer
// 0x51). The commands that no caller sends on the ticket reader family's path raise a
// DeviceException (DeviceErrorCode.Unsupported).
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
        /// Raised by the commands no caller on the ticket reader family's path sends.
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
            try
            {
                GetId();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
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

        /// <summary>
        /// The readers by the product code of their BLL4 version string (characters 11 to 13, as
        /// ":123VKD4096 ..."): device type and firmware file prefix, as the first commit's readers
        /// map them.
        /// </summary>
        private static readonly string[,] Readers =
        {
            { "VKM", "SD605", "KM" },
            { "VKX", "SD705", "KX" },
            { "VKD", "SD805", "KD" },
            { "VLD", "SD905", "LD" },
        };

        /// <summary>The type information of the reader whose BLL4 version string is given.</summary>
        internal virtual DeviceTypeInformation CreateTypeInformation(string bll4VersionString)
        {
            for (int i = 0; bll4VersionString != null && bll4VersionString.Length >= 14 && i < Readers.GetLength(0); i++)
            {
                if (bll4VersionString.Substring(11, 3) == Readers[i, 0])
                {
                    return new DeviceTypeInformation(Readers[i, 1], "BLL4", "KDDuo");
                }
            }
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
            if (extVersionInfo == null)
            {
                throw new ArgumentNullException("extVersionInfo");
            }
            for (int i = 0; i < Readers.GetLength(0); i++)
            {
                if (Readers[i, 1].Equals(extVersionInfo.DeviceType, StringComparison.OrdinalIgnoreCase))
                {
                    return Readers[i, 2];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The first update among <paramref name="fus"/> whose file has the prefix and extension
        /// and exactly the version; null when there is none.
        /// </summary>
        public virtual FirmwareUpdate FindExactFirmwareUpdate(Collection<FirmwareUpdate> fus, string filePrefix,
            string fileExtension, Version version)
        {
            foreach (FirmwareUpdate fu in fus)
            {
                if (fu.FileName.StartsWith(filePrefix, StringComparison.OrdinalIgnoreCase)
                    && fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase) && fu.FileVersion == version)
                {
                    return fu;
                }
            }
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
            Command(CardMessage(0x23, directory, layerNumber));
        }

        public virtual uint GetId()
        {
            return (uint)new Answer(Query(new Message(0x10))).Number(4);
        }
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

        /// <summary>
        /// The boot loader of the reader of the type: the reader tells no version of it apart, so
        /// it is the one its application came with (the application's version).
        /// </summary>
        public virtual BootloaderVersionInfo CreateBootloaderVersionInfo(string deviceType, string deviceId, DateTime versionDate)
        {
            return ComponentVersionInfo(new BootloaderVersionInfo(), deviceType, deviceId, versionDate);
        }

        /// <summary>
        /// The script package of the reader of the type, as its application came with it (the
        /// application's version; no package prefix known).
        /// </summary>
        public virtual ScriptPackageVersionInfo CreateScriptPackageVersionInfo(string deviceType, string deviceId, DateTime versionDate)
        {
            ScriptPackageVersionInfo info = ComponentVersionInfo(new ScriptPackageVersionInfo(), deviceType, deviceId, versionDate);
            info.PackagePrefix = string.Empty;
            return info;
        }

        private T ComponentVersionInfo<T>(T info, string deviceType, string deviceId, DateTime versionDate) where T : ExtendedVersionInfo
        {
            info.DeviceType = deviceType;
            info.BoardId = deviceType;
            info.SerialNumber = deviceId;
            info.VersionDate = versionDate;
            ApplicationVersionInfo application = ApplicationVersionInfo;
            if (application != null)
            {
                info.HwVersion = application.HwVersion;
                info.Release = application.Release;
                info.Update = application.Update;
                info.Revision = application.Revision;
            }
            return info;
        }

        /// <summary>
        /// The updates of the reader that leave its parts fitting together, in the order they are
        /// loaded: the boot loader, the application, the script package. A new boot loader takes
        /// the application and the script package anew: where no newer one is chosen, the
        /// installed one (its file among <paramref name="firmwareUpdates"/>) is loaded again.
        /// </summary>
        public virtual Collection<FirmwareUpdate> FilterFirmwareUpdatesSd80x(ApplicationVersionInfo applicationVersionInfo,
            ScriptPackageVersionInfo scriptPackageVersionInfo, FirmwareUpdate bootloaderUpdate, FirmwareUpdate applicationUpdate,
            FirmwareUpdate scriptUpdate, Collection<FirmwareUpdate> firmwareUpdates)
        {
            Collection<FirmwareUpdate> updates = new Collection<FirmwareUpdate>();
            if (bootloaderUpdate != null)
            {
                updates.Add(bootloaderUpdate);
                if (applicationUpdate == null && applicationVersionInfo != null)
                {
                    applicationUpdate = FindExactFirmwareUpdate(firmwareUpdates, CreateFirmwareFilePrefix(applicationVersionInfo), "o70", applicationVersionInfo.FwVersion);
                }
                if (scriptUpdate == null && scriptPackageVersionInfo != null)
                {
                    scriptUpdate = FindExactFirmwareUpdate(firmwareUpdates, scriptPackageVersionInfo.PackagePrefix ?? string.Empty, "p70", scriptPackageVersionInfo.PackageVersion);
                }
            }
            if (applicationUpdate != null)
            {
                updates.Add(applicationUpdate);
            }
            if (scriptUpdate != null)
            {
                updates.Add(scriptUpdate);
            }
            return updates;
        }

        public virtual void ClearChipIds()
        {
            Command(new Message(0x11));
        }

        public virtual void SpecifyChipIds(params int[] chipIds)
        {
            Message message = new Message(0x12).Add(chipIds.Length, 1);
            foreach (int chipId in chipIds)
            {
                message.Add(chipId, 2);
            }
            Command(message);
        }

        public void SpecifyChipIds(ChipIdCollection chipIds)
        {
            int[] ids = new int[chipIds.Count];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = (int)chipIds[i];
            }
            SpecifyChipIds(ids);
        }

        public virtual void ClearPermissionTable()
        {
            Command(new Message(0x13));
        }

        public void SetPermissionTable(Bll4PermissionTable table)
        {
            SetPermissionTable(table, true);
        }

        public virtual void SetPermissionTable(Bll4PermissionTable table, bool clearBefore)
        {
            if (clearBefore)
            {
                ClearPermissionTable();
            }
            if (table.Count > 0)
            {
                Message message = new Message(0x14).Add(table.Count, 1);
                foreach (Bll4PermissionTableEntry entry in table)
                {
                    message.Add(entry.Data);
                }
                Command(message);
            }
        }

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

        public virtual Directory ReadDirectory(ReadUnit readUnit, ReadFlags readFlags)
        {
            Answer answer = new Answer(Query(new Message(0x20).Add((int)readUnit, 2).Add((int)readFlags, 2)));
            Directory directory = new Directory((uint)answer.Number(4), (ulong)answer.Number(8), readUnit);
            for (long n = answer.Number(1); n > 0; n--)
            {
                directory.DirectoryEntries.Add(new DirectoryEntry
                {
                    LayerNumber = (int)answer.Number(1),
                    ApplicationNumber = (int)answer.Number(2),
                    CompanyNumber = (int)answer.Number(2)
                });
            }
            return directory;
        }

        public virtual Layer ReadLayer(Directory directory, byte layerNumber)
        {
            Answer answer = new Answer(Query(CardMessage(0x21, directory, layerNumber)));
            Layer layer = new Layer
            {
                LayerNumber = (int)answer.Number(1),
                ApplicationNumber = (int)answer.Number(2),
                CompanyNumber = (int)answer.Number(2),
                ChipId = directory.ChipId,
                SerialNumber = directory.SerialNumber,
                ReadUnit = directory.ReadUnit
            };
            int fixedBits = (int)answer.Number(2);
            byte[] fixedData = answer.Bytes((fixedBits + 7) / 8);
            int variableBits = (int)answer.Number(2);
            layer.LevelData = new LayerData(fixedData, fixedBits, answer.Bytes((variableBits + 7) / 8), variableBits);
            return layer;
        }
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
        public virtual void WriteLayer(Directory directory, int layerNumber, int applicationNumber, int companyNumber, LayerData layerData, WriteFlags writeFlags)
        {
            Command(CardMessage(0x22, directory, layerNumber).Add(applicationNumber, 2).Add(companyNumber, 2).Add((int)writeFlags, 1)
                .Add(layerData.FixedDataBitLength, 2).Add(layerData.FixedData)
                .Add(layerData.VariableDataBitLength, 2).Add(layerData.VariableData));
        }
        public virtual void WriteLayer(FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData) { throw CommandNotAvailable("WriteLayer"); }
        public virtual void DeleteLayer(FreeSpaceDirectory directory, int layerNumber) { throw CommandNotAvailable("DeleteLayer"); }
        public virtual int ReserveLayer(Directory directory, int fixDataBitsCount, int varDataBitsCount, WriteFlags writeFlags) { throw CommandNotAvailable("ReserveLayer"); }
        public virtual void CancelLayerReservation(Directory directory, int layerNumber) { throw CommandNotAvailable("CancelLayerReservation"); }

        /// <summary>A message to the reader: the command byte, then its numbers and data.</summary>
        protected sealed class Message
        {
            private readonly List<byte> _bytes = new List<byte>();

            public Message(byte command)
            {
                _bytes.Add(command);
            }

            /// <summary>Appends a number of <paramref name="length"/> bytes, high byte first.</summary>
            public Message Add(long value, int length)
            {
                for (int i = length - 1; i >= 0; i--)
                {
                    _bytes.Add((byte)(value >> (8 * i)));
                }
                return this;
            }

            public Message Add(byte[] data)
            {
                _bytes.AddRange(data);
                return this;
            }

            public byte Command
            {
                get { return _bytes[0]; }
            }

            public byte[] ToArray()
            {
                return _bytes.ToArray();
            }
        }

        /// <summary>The data of an answer, read after its command byte.</summary>
        protected sealed class Answer
        {
            private readonly byte[] _response;
            private int _position = 1;

            public Answer(byte[] response)
            {
                _response = response;
            }

            public byte[] Bytes(int length)
            {
                if (_position + length > _response.Length)
                {
                    throw new DeviceException(DeviceErrorCode.MessageNotComplete);
                }
                byte[] bytes = new byte[length];
                Array.Copy(_response, _position, bytes, 0, length);
                _position += length;
                return bytes;
            }

            public long Number(int length)
            {
                long value = 0;
                foreach (byte b in Bytes(length))
                {
                    value = (value << 8) | b;
                }
                return value;
            }
        }

        /// <summary>A command on a layer of the card of the directory: read unit, serial number, layer.</summary>
        private static Message CardMessage(byte command, Directory directory, int layerNumber)
        {
            return new Message(command).Add((int)directory.ReadUnit, 2).Add((long)directory.SerialNumber, 8).Add(layerNumber, 1);
        }

        /// <summary>Sends the message and checks the answer ('F' + error code).</summary>
        private byte[] Exchange(Message message)
        {
            byte[] buffer = message.ToArray();
            lock (ReaderSynchronizer ?? Synchronizer)
            {
                byte[] response = MessageCommunication.SendMessage(buffer, buffer.Length, 2000);
                CheckResponse(response);
                return response;
            }
        }

        /// <summary>A query: the reader answers with the command byte and its data.</summary>
        private byte[] Query(Message message)
        {
            byte[] response = Exchange(message);
            if (response[0] != message.Command)
            {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }
            return response;
        }

        /// <summary>A command: the reader answers 'F' with no error.</summary>
        private void Command(Message message)
        {
            if (!IsErrorMessage(Exchange(message)))
            {
                throw new DeviceException(DeviceErrorCode.MessageUnexpectedResponse);
            }
        }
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
