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
            /// <summary>
            /// Internal covers both internal antenna bits, 0x0001 and 0x0008. The names below it,
            /// up to ExternalAntenna125kHz, are aliases sharing the value of a single bit, so
            /// testing an alias is testing that bit.
            /// </summary>
            Internal = InternalAntenna | InternalAntenna125,
            InternalAntenna13_56MHz = InternalAntenna,
            ExternalAntenna13_56MHz = ExternalAntenna,
            InternalAntenna125kHz = InternalAntenna125,
            ExternalAntenna125kHz = ExternalAntenna125,
            Magnet = 0x0400,
            ReadPointA = 0x0800,
            ReadPointB = 0x1000,
            /// <summary>
            /// ReadAllPoints is the two read point bits together, 0x1800; BarCodeReader below is
            /// another name for Barcode.
            /// </summary>
            ReadAllPoints = ReadPointA | ReadPointB,
            IdentificationPoint1 = 0x2000,
            IdentificationPoint2 = 0x4000,
            Turnstile = 0x8000,
            BarCodeReader = Barcode,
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
            Status = 0x20,
            OnlineScanAndUpdate = 0x40,
            RecordCount = 0x100,
            MustSucceed = 0x200,
            Reserved = 0x80,
            /// <summary>
            /// All takes in only the five lowest bits, 0x1F. Status, OnlineScanAndUpdate, Reserved,
            /// RecordCount and MustSucceed must be added on their own; RecordCount and MustSucceed
            /// lie above Reserved even though they are declared before it.
            /// </summary>
            All = Convenient | Secure | CrcSecured | SingleOnlineId | ManufacturerCode216,
        }

        /// <summary>Options for reading a data carrier.</summary>
        [Flags]
        public enum ReadFlags
        {
            None = 0,
            SerialNumberOnly = 0x01,
            /// <summary>
            /// SerialNumber is another name for SerialNumberOnly and has the same bit, 0x01.
            /// </summary>
            SerialNumber = SerialNumberOnly,
            TransactionCounterOnly = 0x02,
            ChipFlags = 0x04,
            OnCardCompatibility = 0x08,
            Iso14443AUidStandard = 0x10,
            LegicSerialNumberOnly = 0x20,
            FastMode2 = 0x40,
            MasterRecord = 0x80,
            UserRecordIn = 0x100,
            UserRecordOut = 0x200,
            ConfigRecord = 0x400,
            TraceRecord = 0x800,
            SettlementRecord = 0x1000,
            ReservationRecord = 0x2000,
            ParkingRecord = 0x4000,
            Utf8AutoDetect = 0x8000,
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
            Board = 0x01,
            Application = 0x02,
        }

        /// <summary>Data bits of a layer: fixed and variable part.</summary>
        [Serializable]
        public class LayerData
        {
            /// <summary>
            /// A layer built with fixed bits only gets an empty, not null, variable part, so
            /// VariableDataBitLength is 0 and VariableData is an empty array.
            /// </summary>
            public LayerData(System.Collections.BitArray fixedBits)
                : this(fixedBits, new System.Collections.BitArray(0))
            {
            }

            public LayerData(System.Collections.BitArray fixedBits, System.Collections.BitArray variableBits)
            {
                FixedBits = fixedBits;
                VariableBits = variableBits;
            }

            /// <summary>
            /// Each byte array is cut or padded to its bit length by ToBits before the bits are
            /// stored.
            /// </summary>
            public LayerData(byte[] fixedData, int fixedBitLength, byte[] variableData, int variableBitLength)
                : this(ToBits(fixedData, fixedBitLength), ToBits(variableData, variableBitLength))
            {
            }

            private static System.Collections.BitArray ToBits(byte[] data, int bitLength)
            {
                // A null array counts as empty. BitArray takes the bits of each byte from the
                // least significant one up, and setting Length then drops the bits beyond
                // bitLength or pads with cleared bits. Two bytes with bitLength 12 keep bits 0 to
                // 11; a null array with bitLength 5 gives five cleared bits.
                System.Collections.BitArray bits = new System.Collections.BitArray(data ?? new byte[0]);
                bits.Length = bitLength;
                return bits;
            }

            public LayerData()
                : this(new System.Collections.BitArray(0), new System.Collections.BitArray(0))
            {
            }

            public System.Collections.BitArray FixedBits { get; private set; }
            public System.Collections.BitArray VariableBits { get; private set; }

            /// <summary>
            /// The caller's BitArray itself is stored, so changes the caller later makes to it show
            /// up in this layer.
            /// </summary>
            public void SetDataBits(System.Collections.BitArray fixedBits)
            {
                FixedBits = fixedBits;
            }

            public void SetVariableDataBits(System.Collections.BitArray variableBits)
            {
                VariableBits = variableBits;
            }

            /// <summary>
            /// GetData and GetVariableData are method forms of FixedData and VariableData, and each
            /// call builds a new array.
            /// </summary>
            public byte[] GetData()
            {
                return FixedData;
            }

            public byte[] GetVariableData()
            {
                return VariableData;
            }

            public byte[] FixedData
            {
                // The byte form is rebuilt from FixedBits on every read, so writing into the
                // returned array leaves the layer unchanged.
                get { return ToBytes(FixedBits); }
            }

            public int FixedDataBitLength
            {
                get { return FixedBits.Length; }
            }

            public byte[] VariableData
            {
                get { return ToBytes(VariableBits); }
            }

            public int VariableDataBitLength
            {
                get { return VariableBits.Length; }
            }

            private static byte[] ToBytes(System.Collections.BitArray bits)
            {
                // The bit count is rounded up to whole bytes: 12 bits need (12 + 7) / 8 = 2 bytes,
                // 16 bits also need 2, and 0 bits give an empty array.
                byte[] bytes = new byte[(bits.Length + 7) / 8];
                bits.CopyTo(bytes, 0);
                return bytes;
            }
        }

        /// <summary>An entry of a BLL4 directory: one layer on the card.</summary>
        [Serializable]
        public class DirectoryEntry
        {
            public int LayerNumber { get; set; }
            public int ApplicationNumber { get; set; }
            public int CompanyNumber { get; set; }
        }

        /// <summary>The directory of a BLL4 card: which layers it holds.</summary>
        [Serializable]
        public class Directory : PhysicalCardData
        {
            /// <summary>
            /// The collection is created once and is never replaced, so callers add entries to it
            /// in place through DirectoryEntries.
            /// </summary>
            private readonly Collection<DirectoryEntry> _entries = new Collection<DirectoryEntry>();

            /// <summary>
            /// Chip id, serial number and read unit are fixed at construction; the chip flags and
            /// the security info are set afterwards through their setters.
            /// </summary>
            public Directory(uint chipId, ulong serialNumber, ReadUnit readUnit)
            {
                ChipId = chipId;
                SerialNumber = serialNumber;
                ReadUnit = readUnit;
            }

            public uint ChipId { get; private set; }
            public ulong SerialNumber { get; private set; }
            public ReadUnit ReadUnit { get; private set; }
            public int ChipFlagsVersion { get; set; }
            public byte[] ChipFlagsBytes { get; set; }
            public TorvoZo.Oss.DataCarriers.SecurityInfo SecurityInfo { get; set; }

            public Collection<DirectoryEntry> DirectoryEntries
            {
                get { return _entries; }
            }

            public override string ToString()
            {
                // Only the number of entries is reported, not the entries themselves.
                return "Bll4.Directory: ChipId=" + ChipId + ", SerialNumber=" + SerialNumber + ", Layers=" + _entries.Count;
            }
        }

        /// <summary>A TorvoZo layer of a BLL4 card.</summary>
        [Serializable]
        public class Layer : PhysicalCardData
        {
            public int LayerNumber { get; set; }
            public int ApplicationNumber { get; set; }
            public int CompanyNumber { get; set; }
            public uint ChipId { get; set; }
            public ulong SerialNumber { get; set; }
            public ReadUnit ReadUnit { get; set; }
            public int ChipFlagsVersion { get; set; }
            public byte[] ChipFlagsBytes { get; set; }
            public LayerData LevelData { get; set; }

            /// <summary>The read unit the layer was read with.</summary>
            public ReadUnit Antenna
            {
                // Antenna is a read-only second name for ReadUnit and follows any change to it.
                get { return ReadUnit; }
            }

            public override string ToString()
            {
                return "Bll4.Layer: " + LayerNumber + " (" + ApplicationNumber + "/" + CompanyNumber + "), SerialNumber=" + SerialNumber;
            }
        }

        /// <summary>The free-space directory of a card.</summary>
        [Serializable]
        public class FreeSpaceDirectory : PhysicalCardData
        {
            public FreeSpaceDirectory(uint chipId, ulong serialNumber, ReadUnit readUnit)
            {
                ChipId = chipId;
                SerialNumber = serialNumber;
                ReadUnit = readUnit;
            }

            public uint ChipId { get; private set; }
            public ulong SerialNumber { get; private set; }
            public ReadUnit ReadUnit { get; private set; }

            /// <summary>
            /// As in Directory, the list is created once and filled through DirectoryEntries.
            /// </summary>
            private readonly List<FreeSpaceDirectoryEntry> _directoryEntries = new List<FreeSpaceDirectoryEntry>();

            /// <summary>The entries (layers) of the directory.</summary>
            public List<FreeSpaceDirectoryEntry> DirectoryEntries
            {
                get { return _directoryEntries; }
            }

            public override string ToString()
            {
                return "Bll4.FreeSpaceDirectory: ChipId=" + ChipId + ", SerialNumber=" + SerialNumber;
            }
        }

        /// <summary>An entry of a free-space directory.</summary>
        [Serializable]
        public class FreeSpaceDirectoryEntry
        {
            public int LayerNumber { get; set; }
            public byte LayerFlags { get; set; }
            public byte[] LayerHeader { get; set; }
        }

        /// <summary>A free-space layer of a card.</summary>
        [Serializable]
        public class FreeSpaceLayer : PhysicalCardData
        {
            public int LayerNumber { get; set; }
            public int ErrorCode { get; set; }
            public byte LayerFlags { get; set; }
            public byte DirectoryFlags { get; set; }
            /// <summary>
            /// This is nullable, so a layer can carry no expiration date; the stored bytes are held
            /// separately in ExpirationDateData.
            /// </summary>
            public Date? ExpirationDate { get; set; }
            /// <summary>The two expiry bytes of the layer as stored on the card.</summary>
            public byte[] ExpirationDateData { get; set; }
            public byte[] LevelHeaderData { get; set; }
            public byte[] LevelData { get; set; }

            public override string ToString()
            {
                return "Bll4.FreeSpaceLayer: " + LayerNumber;
            }
        }

        /// <summary>The online id of a card: chip and serial number.</summary>
        [Serializable]
        public class OnlineId : PhysicalCardData
        {
            public uint ChipId { get; set; }
            public ulong SerialNumber { get; set; }
            public ReadUnit ReadUnit { get; set; }
            public int ChipFlagsVersion { get; set; }
            public byte[] ChipFlagsBytes { get; set; }

            public override string ToString()
            {
                return "Bll4.OnlineId: ChipId=" + ChipId + ", SerialNumber=" + SerialNumber;
            }
        }

        /// <summary>The transaction counter of a card.</summary>
        [Serializable]
        public class TransactionCounter : PhysicalCardData
        {
            public ulong SerialNumber { get; set; }
            public int Counter { get; set; }

            public override string ToString()
            {
                return "Bll4.TransactionCounter: " + Counter;
            }
        }

        /// <summary>
        /// Version of a reader's SIO firmware: product id, firmware type ("B" for the boot kernel),
        /// version ("010200") and change date.
        /// </summary>
        public class SioVersionInfo
        {
            /// <summary>
            /// The empty instance has empty strings, DateTime.MinValue as its change date, a null
            /// Response and a FwVersion of 0.0.0.
            /// </summary>
            public SioVersionInfo()
                : this(string.Empty, string.Empty, string.Empty, DateTime.MinValue)
            {
            }

            /// <summary>
            /// From an answer to the version command 0x0A: product id (8 ASCII characters),
            /// firmware type (1), version "MMmmbb" (6), change date "yyyyMMdd" (8); see Bll4.cs.
            /// </summary>
            public SioVersionInfo(byte[] response)
                : this(Field(response, 1, 8), Field(response, 9, 1), Field(response, 10, 6), Date(Field(response, 16, 8)))
            {
                // The fields are parsed before this line runs; the array is then kept as the same
                // reference. Byte 0 belongs to no field, so a full answer needs 24 bytes.
                Response = response;
            }

            private static string Field(byte[] response, int offset, int length)
            {
                // Field clamps to the bytes actually present instead of throwing. With a 12-byte
                // response, Field(response, 10, 6) reads only bytes 10 and 11, and Field(response,
                // 16, 8) gets length 0 at offset 12 and returns an empty string. Trailing NUL and
                // space characters are trimmed, and a null response throws NullReferenceException.
                length = Math.Max(0, Math.Min(length, response.Length - offset));
                return Encoding.ASCII.GetString(response, Math.Min(offset, response.Length), length).TrimEnd('\0', ' ');
            }

            private static DateTime Date(string yyyyMMdd)
            {
                DateTime date;
                // Anything that does not parse as a valid yyyyMMdd date gives DateTime.MinValue,
                // including the empty field from a short response.
                return DateTime.TryParseExact(yyyyMMdd, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out date) ? date : DateTime.MinValue;
            }

            public byte[] Response { get; private set; }

            public SioVersionInfo(string productId, string fwType, string version, DateTime changeDate)
            {
                ProductID = productId;
                FwType = fwType;
                Version = version;
                ChangeDate = changeDate;
            }

            public string ProductID { get; private set; }
            public string FwType { get; private set; }
            public string Version { get; private set; }
            public DateTime ChangeDate { get; private set; }

            /// <summary>The version "MMmmbb" as major.minor.build.</summary>
            public System.Version FwVersion
            {
                get
                {
                    // Version must be exactly six characters, otherwise the result is 0.0.0. Each
                    // pair of characters becomes one part, so "021503" gives 2.15.3, while six
                    // characters that include non-digits make int.Parse throw FormatException.
                    if (Version == null || Version.Length != 6)
                    {
                        return new System.Version(0, 0, 0);
                    }
                    return new System.Version(int.Parse(Version.Substring(0, 2)), int.Parse(Version.Substring(2, 2)), int.Parse(Version.Substring(4, 2)));
                }
            }

            public override string ToString()
            {
                // The change date and the raw response are left out.
                return ProductID + " " + FwType + " " + Version;
            }
        }
    }
}
