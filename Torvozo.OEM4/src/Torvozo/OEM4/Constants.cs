// Written for the build: the constants and small records of the OEM4 device API that its slices use
// (OPOS result codes, SDCON options, open result codes, device kinds, sell-record flags, the sell
// record and the reader configuration records).
using System;
using System.Runtime.InteropServices;
using TorvoZo.Oss.Devices;

namespace Torvozo.OEM4
{
    /// <summary>OPOS result codes.</summary>
    public static class ErrorCode
    {
        public const int OPOS_SUCCESS = 0;
        public const int OPOS_E_CLOSED = 101;
        public const int OPOS_E_DISABLED = 105;
        public const int OPOS_E_NOHARDWARE = 107;
        public const int OPOS_E_OFFLINE = 108;
        public const int OPOS_E_NO_EXIST = 109;
        public const int OPOS_E_FAILURE = 111;
        /// <summary>The device type does not fit the data carrier.</summary>
        public const int OPOS_E_TYPE_AND_CARD = 201;
    }

    /// <summary>Option values of the device API (SDCON_*).</summary>
    public static class POSConst
    {
        public const int SDCON_NULL = -1;
        public const int OPOS_BCS_UNKNOWN = 0;

        public const int SDCON_ANTENNA_CONVEYOR_IN = 0x0001;
        public const int SDCON_ANTENNA_CONVEYOR_OUT = 0x0002;

        public const int SDCON_READFLAGS_MASTERRECORD = 0x0001;
        public const int SDCON_READFLAGS_USER_RECORD_IN = 0x0002;
        public const int SDCON_READFLAGS_USER_RECORD_OUT = 0x0004;
        public const int SDCON_READFLAGS_RESERVATION_RECORD = 0x0008;
        public const int SDCON_READFLAGS_TRACE_RECORD = 0x0010;
        public const int SDCON_READFLAGS_SETTLEMENT_RECORD = 0x0020;
        public const int SDCON_READFLAGS_PARKING_RECORD = 0x0040;
        public const int SDCON_READFLAGS_CONFIG_RECORD = 0x0080;
    }

    /// <summary>Result codes of the file functions (open, read, close).</summary>
    public enum OPEN_RESULT_CODES
    {
        OPEN_NO_ERROR_0 = 0,
        E_NOT_AVAILABLE_20 = 20,
        E_REQUESTPENDING_59 = 59,
        E_NODIRECTORY_115 = 115,
        E_NOTEXIST_300 = 300,
        E_FAILURE_303 = 303,
        E_ENDOFFILE_304 = 304
    }

    /// <summary>Device kinds of OpenPort.</summary>
    public enum DeviceType
    {
        Sio = 1,
        Cdd = 2,
        Pdd = 3,
        Bdoc = 4
    }

    /// <summary>Chip ids of a sell record.</summary>
    public enum DeviceChipID
    {
        DCHID_NONE = 0,
        DCHID_BLE = 0x20
    }

    /// <summary>Kind of a sell record.</summary>
    public enum FunktionType
    {
        FT_SELL = 1,
        FT_CANCEL = 2
    }

    /// <summary>Validity flags of a sell record.</summary>
    public enum FlagB
    {
        FLG_NONE = 0,
        FLG_TOMORROW = 1,
        FLG_FUTURE = 2,
        FLG_DEPOT = 4
    }

    /// <summary>
    /// One sale as appended to CDLLib32.msr (marshalled byte for byte, 137 bytes). The checksum
    /// chks sits at offsets 98 and 99, the two bytes WriteSell leaves out of its CRC.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TSellRecord
    {
        public uint trnr;
        public uint ttyp;
        public uint vers;
        public int appl;
        public int gsnr;
        public uint grnr;
        public byte kanr;
        public byte chid;
        public ulong kcnr;
        public int rsrn;
        public long ktja;
        public uint ktnr;
        public uint kpnr;
        public int zszl;
        public byte flgb;
        public uint gebg;
        public uint geen;
        public uint flag;
        public byte barc0, barc1, barc2, barc3, barc4, barc5, barc6, barc7;
        public byte barc8, barc9, barc10, barc11, barc12, barc13, barc14, barc15;
        public byte barc16, barc17, barc18, barc19, barc20, barc21, barc22, barc23;
        public byte barc24, barc25, barc26;
        public ushort chks;
        public byte barc27, barc28, barc29, barc30, barc31;
        public byte barc32, barc33, barc34, barc35, barc36, barc37, barc38, barc39;
        public byte barc40, barc41, barc42, barc43, barc44, barc45, barc46, barc47;
        public byte barc48, barc49, barc50, barc51, barc52, barc53, barc54, barc55;
        public byte barc56, barc57, barc58, barc59, barc60, barc61, barc62, barc63;
    }

    /// <summary>A Mifare Classic key for the reader (config record type 1, address = key index).</summary>
    public class MifareClassicKeys : Bll4ConfigRecord
    {
        public MifareClassicKeys(byte keyIndex, byte keyType, byte[] key)
            : base(1, keyIndex, Concat(new byte[] { keyType }, key))
        {
        }

        internal static byte[] Concat(byte[] a, byte[] b)
        {
            byte[] r = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, r, 0, a.Length);
            Buffer.BlockCopy(b, 0, r, a.Length, b.Length);
            return r;
        }

        internal static byte[] Area(int applicationNr, int companyNr, byte offset, byte size)
        {
            return new byte[] { (byte)applicationNr, (byte)(applicationNr >> 8), (byte)companyNr, (byte)(companyNr >> 8), offset, size };
        }
    }

    /// <summary>Where a layer lies in a Mifare Classic sector (config record type 2, address = sector).</summary>
    public class MifareClassicSectorDescription : Bll4ConfigRecord
    {
        public MifareClassicSectorDescription(int sector, int applicationNr, int companyNr, byte offset, byte size, byte keyIndexRead, byte keyIndexWrite, byte options)
            : base(2, sector, MifareClassicKeys.Concat(MifareClassicKeys.Area(applicationNr, companyNr, offset, size), new byte[] { keyIndexRead, keyIndexWrite, options }))
        {
        }
    }

    /// <summary>Where a layer lies in the application of a MAD (config record type 3, address = AID).</summary>
    public class MADAndSectorDescription : Bll4ConfigRecord
    {
        public MADAndSectorDescription(int aid, int applicationNr, int companyNr, byte offset, byte size, byte keyIndexReadData, byte keyIndexWriteData, byte keyIndexAccessMAD, byte options)
            : base(3, aid, MifareClassicKeys.Concat(MifareClassicKeys.Area(applicationNr, companyNr, offset, size), new byte[] { keyIndexReadData, keyIndexWriteData, keyIndexAccessMAD, options }))
        {
        }
    }

    /// <summary>Where a layer lies on a Mifare Ultralight page (config record type 4, address = page).</summary>
    public class MifareUltralightPageDescription : Bll4ConfigRecord
    {
        public MifareUltralightPageDescription(int page, int applicationNr, int companyNr, byte offset, byte size, byte options)
            : base(4, page, MifareClassicKeys.Concat(MifareClassicKeys.Area(applicationNr, companyNr, offset, size), new byte[] { options }))
        {
        }
    }

    /// <summary>Where a layer lies on an Infineon my-d page (config record type 5, address = page).</summary>
    public class InfineonMyDPageDescription : Bll4ConfigRecord
    {
        public InfineonMyDPageDescription(int page, int applicationNr, int companyNr, byte offset, byte size, byte options)
            : base(5, page, MifareClassicKeys.Concat(MifareClassicKeys.Area(applicationNr, companyNr, offset, size), new byte[] { options }))
        {
        }
    }
}
