// Data structures of the BLL4 card reader (see Bll4.cs), written from their callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Devices
{
    public partial class Bll4
    {
        /// <summary>Read/write units (antennas, barcode reader, contacts) of a reader.</summary>
        [Flags]
        public enum ReadUnit
        {
            None = 0,
            InternalAntenna = 0x0001,
            ExternalAntenna = 0x0002,
            Barcode = 0x0004,
            InternalAntenna125 = 0x0008,
            ExternalAntenna125 = 0x0010,
            InternalAntennaInFeed = 0x0020,
            ContactLessFront = 0x0040,
            ContactLessRear = 0x0080,
            ContactPosition = 0x0100,
            ContactTransport = 0x0200,
            Internal = InternalAntenna | InternalAntenna125,
        }

        /// <summary>Options for reading an online id.</summary>
        [Flags]
        public enum OnlineIdReadFlags
        {
            None = 0,
            Convenient = 0x01,
            Secure = 0x02,
            CrcSecured = 0x04,
            SingleOnlineId = 0x08,
            ManufacturerCode216 = 0x10,
            Reserved = 0x80,
        }

        /// <summary>Options for reading a data carrier.</summary>
        [Flags]
        public enum ReadFlags
        {
            None = 0,
            SerialNumberOnly = 0x01,
            TransactionCounterOnly = 0x02,
            ChipFlags = 0x04,
            OnCardCompatibility = 0x08,
            Iso14443AUidStandard = 0x10,
            LegicSerialNumberOnly = 0x20,
            FastMode2 = 0x40,
        }

        /// <summary>Options for writing a data carrier.</summary>
        [Flags]
        public enum WriteFlags
        {
            None = 0,
            Verify = 0x01,
            SecureOnly = 0x02,
            OnCardCompatibility = 0x04,
        }

        /// <summary>Secure read options (authentication checked on the reader's side).</summary>
        [Flags]
        public enum SecureFlags
        {
            None = 0,
            Convenient = 0x01,
            Secure = 0x02,
        }

        /// <summary>Data carrier technologies the reader reads.</summary>
        [Flags]
        public enum Technology
        {
            None = 0,
            TorvoZo = 0x01,
            FreeSpace = 0x02,
        }

        /// <summary>What the status command reports.</summary>
        public enum StatusCmdOption
        {
            ChangeDate = 0,
        }

        /// <summary>Which version the new version command reports.</summary>
        public enum NewVersionRequest
        {
            Application = 0,
        }

        public class Directory { }
        public class DirectoryEntry { }
        public class Layer : PhysicalCardData { }
        public class LayerData { }
        public class FreeSpaceDirectory : PhysicalCardData { }
        public class FreeSpaceDirectoryEntry { }
        public class FreeSpaceLayer : PhysicalCardData { }
        public class OnlineId : PhysicalCardData { }
        public class TransactionCounter : PhysicalCardData { }
        public class SioVersionInfo { }
    }
}
