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
        /// Checks a response of the reader; the devices with their own error replies override it.
        /// </summary>
        public virtual void CheckResponse(byte[] response)
        {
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
