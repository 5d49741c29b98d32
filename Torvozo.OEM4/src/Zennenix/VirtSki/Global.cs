/*
 * Declares the shapes used to exchange data with native code: delegate signatures that pass int
 * handles and indexes and receive text through TVSString buffers by reference, and structs whose
 * layout attributes fix how strings, arrays and fields cross the boundary. It also declares a
 * plain managed record of ints, strings, arrays and dates, and two int enums. Nothing here holds
 * state or runs code; the structs must keep their sizes and offsets for the native side to read
 * them.
 */
using System;
using System.Runtime.InteropServices;

namespace Zennenix.VirtSki
{
    /// <summary>
    /// Only this delegate takes a TVSString by value; the others that carry text take it by ref, so
    /// the callee can fill the buffer.
    /// </summary>
    internal delegate int TVS_BarcodeToVirtualLayer(
        int di,
        TVSString bs,
        int chid,
        int h,
        int m);
    internal delegate int TVS_CreateDevice(
        int pi,
        int gn);
    internal delegate int TVS_CreateLayerImage(
        int di,
        int ci,
        int kt,
        int kp,
        int sn,
        int pd,
        int pm,
        int py,
        int ph,
        int pu);
    internal delegate int TVS_DeleteDevice(int di);
    internal delegate int TVS_FreePersonality(int pi);
    /// <summary>
    /// Getters of this shape return an int and write their text into the ref TVSString, whose fixed
    /// 255-character buffer caps how much can come back.
    /// </summary>
    internal delegate int TVS_GetBarcodeCompanyID(ref TVSString bs);
    internal delegate int TVS_GetBarcodeDeviceID(ref TVSString bs);
    internal delegate int TVS_GetBarcodeSerialnumber(ref TVSString bs);
    internal delegate int TVS_GetCurANPU(int di);
    /// <summary>
    /// The TVSEEL is passed by ref, so the callee reads and writes the fixed 50-byte layout
    /// declared below.
    /// </summary>
    internal delegate int TVS_GetCurEELRow(int di, ref TVSEEL rp, int rs);
    internal delegate int TVS_GetCurESNR(int di);
    internal delegate int TVS_GetCurKPBZ(int di, ref TVSString rp);
    internal delegate int TVS_GetCurKPNR(int di);
    internal delegate int TVS_GetCurKTBZ(int di, ref TVSString rp);
    internal delegate int TVS_GetCurKTNR(int di);
    internal delegate int TVS_GetCurLIKN(int di);
    internal delegate int TVS_GetCurLILE(int di, ref TVSString rp);
    internal delegate int TVS_GetCurREKN(int di);
    internal delegate int TVS_GetCurRELE(int di, ref TVSString rp);
    internal delegate int TVS_GetCurREPU(int di);
    internal delegate int TVS_GetCurREST(int di);
    internal delegate int TVS_GetCurUSEC(int di);
    internal delegate int TVS_GetCurVIPB(int di);
    internal delegate int TVS_GetCurWETY(int di);
    internal delegate int TVS_GetCurZTTY(int di);
    internal delegate int TVS_GetCurZTWE(int di);
    internal delegate int TVS_GetCurrentBarcodeString(int di, ref TVSString bs);
    internal delegate int TVS_GetDeviceID(int di);
    internal delegate int TVS_GetDeviceName(int di, ref TVSString rp);
    internal delegate int TVS_GetDeviceNumber(int di);
    internal delegate int TVS_GetDisplay1(int di, ref TVSString rp);
    internal delegate int TVS_GetDisplay2(int di, ref TVSString rp);
    internal delegate int TVS_GetExpiry(int di, ref TVSString rp);
    internal delegate int TVS_GetGGRgrbz(int pi, int ix, ref TVSString rp);
    internal delegate int TVS_GetGGRgrnr(int pi, int ix);
    internal delegate int TVS_GetGGRinfo(int pi, int ix, int tp);
    internal delegate int TVS_GetGGRiskc(int pi, int ix);
    internal delegate int TVS_GetGGRisle(int pi, int ix);
    internal delegate int TVS_GetGGRponr(int pi, int ix);
    internal delegate int TVS_GetGroupID(int di);
    internal delegate int TVS_GetGroupName(int di, ref TVSString rp);
    internal delegate int TVS_GetKLIapid(int pi, int ix);
    internal delegate int TVS_GetKLIktbz(int pi, int ix, ref TVSString rp);
    internal delegate int TVS_GetKLIktnr(int pi, int ix);
    internal delegate int TVS_GetKLIlikn(int pi, int ix);
    internal delegate int TVS_GetKLIlile(int pi, int ix, ref TVSString rp);
    internal delegate int TVS_GetKLIponr(int pi, int ix);
    internal delegate int TVS_GetKREkpbz(int pi, int ix, ref TVSString rp);
    internal delegate int TVS_GetKREkpnr(int pi, int ix);

    internal struct TReaderSounds
    {
        internal int Frequenz;
        internal int Dauer;
    }

    /// <summary>
    /// TString marshals Data as LPWStr, a pointer to a null-terminated UTF-16 string, while
    /// TVSString below embeds the characters inline in a fixed buffer; the two cannot stand in for
    /// each other in a native signature.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct TString
    {

        [MarshalAs(UnmanagedType.LPWStr)]
        internal string Data;
    }

    /// <summary>
    /// No layout or marshalling attributes are set, and the struct holds strings, arrays and
    /// DateTime values. NumOfSounds is a separate int, so nothing in the struct keeps it equal to
    /// Sounds.Length.
    /// </summary>
    internal struct TVSCardInfo
    {
        internal int repu;
        internal int anpu;
        internal int rest;
        internal int ktnr;
        internal int likn;
        internal int wety;
        internal int ztty;
        internal int ztwe;
        internal int kpnr;
        internal int rekn;
        internal int light;
        internal int turnstile;
        internal int fixb;
        internal int varb;
        internal int kanr;
        internal int lfnr;
        internal int depot;
        internal string ktbz;
        internal string lile;
        internal string kpbz;
        internal string rele;
        internal string disp1;
        internal string disp2;
        internal byte[] image;
        internal int NumOfSounds;
        internal TReaderSounds[] Sounds;
        internal int stid;
        internal int dvy;
        internal int dvm;
        internal int dvd;
        internal int dvh;
        internal int dvn;
        internal int zone;
        internal int wety2;
        internal int ztty2;
        internal int usec;
        internal int vipb;
        internal int staffel;
        internal int prody;
        internal int prodm;
        internal int prodd;
        internal int prodh;
        internal int prodn;
        internal DateTime dBeginn;
        internal DateTime dAblauf;
        internal string barcode;
        internal int bclfnr;
        internal int gsnr;
        internal int chid;
    }

    /// <summary>
    /// Each field starts exactly where the previous one ends, from offset 0 to the two-byte rest at
    /// 48, so the record covers 50 bytes with no padding or overlap. Moving or resizing one field
    /// shifts every field after it on the native side. The explicit offsets place uint fields such
    /// as ktnr at 22, which is not a multiple of 4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    internal struct TVSEEL
    {
        [FieldOffset(0)]
        internal ushort flag;
        [FieldOffset(2)]
        internal ushort updr;
        [FieldOffset(4)]
        internal ushort updt;
        [FieldOffset(6)]
        internal ushort ponr;
        [FieldOffset(8)]
        internal ushort ktka;
        [FieldOffset(10)]
        internal byte ktja;
        [FieldOffset(11)]
        internal byte chid;
        [FieldOffset(12)]
        internal uint lfnr;
        [FieldOffset(16)]
        internal uint date;
        [FieldOffset(20)]
        internal ushort kmpo;
        [FieldOffset(22)]
        internal uint ktnr;
        [FieldOffset(26)]
        internal uint kpnr;
        /// <summary>
        /// anpu is the only signed 32-bit field; every other 4-byte field is uint.
        /// </summary>
        [FieldOffset(30)]
        internal int anpu;
        [FieldOffset(34)]
        internal uint repu;
        [FieldOffset(38)]
        internal ushort zsnr;
        [FieldOffset(40)]
        internal uint kcnrh;
        [FieldOffset(44)]
        internal uint kcnrl;
        [FieldOffset(48)]
        internal ushort rest;
    }

    internal struct TVSLayer
    {

        /// <summary>
        /// Data is marshalled as exactly 64 bytes inline in the struct, not as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal byte[] Data;
    }

    /// <summary>
    /// ByValTStr with CharSet.Unicode makes Data an inline buffer of 255 UTF-16 characters (510
    /// bytes); longer text does not fit and is cut when marshalled to native code.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct TVSString
    {

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        internal string Data;
    }

    internal enum TPointsType : int
    {
        dtPersonality = 0,
        dtDebit = 1,
        dtCredit = 2,
        dtDeleteDebit = 3,
    }
    internal enum TPrinterType : int
    {
        CO350 = 0,
        CO360TT = 1,
        CO360TD = 2,
        Privilege = 3,
        OPOS = 4,
        COx70TX = 5,
        CoderUnlimited = 6,
        /// <summary>
        /// CO360PDF has no value given, so it takes the next value after CoderUnlimited (6), which
        /// is 7.
        /// </summary>
        CO360PDF,
    }
}
