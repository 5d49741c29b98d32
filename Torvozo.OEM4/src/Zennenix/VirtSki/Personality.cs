/*
 * Gathers constants and native bindings in one static class: lamp and check-mask bit flags, info
 * selectors, on/off modes and negative error codes. It also imports the kernel32 calls for loading
 * a DLL, looking up an export and freeing the module. A pointer returned by GetProcAddress can be
 * wrapped in one of the int-returning delegate types below through
 * Marshal.GetDelegateForFunctionPointer and then called.
 */
using System;
using System.Runtime.InteropServices;

namespace Zennenix.VirtSki
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public static partial class __Global
    {
        /* string definition in tvs_glob.h */

        public const int MAX_STRING_LEN = 255;

        /* Lamp  */

        public const int RED_LAMP_OFF = 0;

        /// <summary>
        /// Each lamp value is a separate bit, so red and green states combine with |. For example,
        /// RED_LAMP_ON | GREEN_LAMP_BLINK is 0x1 | 0x8 = 0x9, and since the OFF values are 0,
        /// OR-ing them in changes nothing.
        /// </summary>
        public const int RED_LAMP_ON = 0x1;

        public const int RED_LAMP_BLINK = 0x2;

        public const int GREEN_LAMP_OFF = 0;

        public const int GREEN_LAMP_ON = 0x4;

        public const int GREEN_LAMP_BLINK = 0x8;

        /* Turnstile  */

        public const int TURNSTILE_OPEN = 1;

        /// <summary>
        /// TURNSTILE_CLOSE and TURNSTILE_OK are both 0, so a value of 0 matches either one. A
        /// switch with case labels for both would not compile.
        /// </summary>
        public const int TURNSTILE_CLOSE = 0;

        public const int TURNSTILE_OK = 0;

        public const int RESPONSE_SIZE = 150;

        /* GGR Info */

        public const int GGR_INFO_KASSANR = 1;

        /// <summary>
        /// GGR_INFO values run from 1 to 7 and overlap the TICK_INFO values; GGR_INFO_KASSANR and
        /// TICK_INFO_STANDNR are both 1, so passing a constant from the wrong group compiles
        /// silently.
        /// </summary>
        public const int GGR_INFO_STANDNR = 2;

        public const int GGR_INFO_SPERRE = 3;

        public const int GGR_INFO_LIFTNR = 4;

        public const int GGR_INFO_SEKT1 = 5;

        public const int GGR_INFO_SEKT2 = 6;

        public const int GGR_INFO_TOLZEIT = 7;

        /* Ticket Info */

        public const int TICK_INFO_STANDNR = 1;

        public const int TICK_INFO_KASSANR = 2;

        public const int TICK_INFO_DV_JAHR = 3;

        public const int TICK_INFO_DV_MONAT = 4;

        public const int TICK_INFO_DV_TAG = 5;

        public const int TICK_INFO_DV_STUNDE = 6;

        public const int TICK_INFO_DV_MINUTE = 7;

        public const int TICK_INFO_ZEITZONE = 8;

        public const int TICK_INFO_WETY = 9;

        public const int TICK_INFO_ZTTY = 10;

        public const int TICK_INFO_USECOUNT = 11;

        public const int TICK_INFO_SERIAL_NR = 12;

        public const int TICK_INFO_TIMESTAGGER = 13;

        /* Ticket Info */

        public const int TICK_INFO_PROD_YEAR = 14;

        public const int TICK_INFO_PROD_MONTH = 15;

        public const int TICK_INFO_PROD_DAY = 16;

        public const int TICK_INFO_PROD_HOUR = 17;

        public const int TICK_INFO_PROD_MIN = 18;

        /* Check mask */

        public const int CK_ALL = 0;

        /// <summary>
        /// Each CK_NO_ constant is a distinct bit from 0x1 to 0x4000, so they combine with |.
        /// CK_NO_EXPD | CK_NO_PONT is 0x101, all fifteen together give 0x7FFF, and CK_ALL is 0,
        /// with no bit set.
        /// </summary>
        public const int CK_NO_EXPD = 1;

        public const int CK_NO_LIMS = 2;

        public const int CK_NO_ALIM = 4;

        public const int CK_NO_PSTG = 8;

        public const int CK_NO_DVGR = 0x10;

        public const int CK_NO_WEKT = 0x20;

        public const int CK_NO_WEKN = 0x40;

        public const int CK_NO_TRBT = 0x80;
        
        public const int CK_NO_PONT = 0x100;

        public const int CK_NO_TPNT = 0x200;

        public const int CK_NO_HACT = 0x400;

        public const int CK_NO_SGLR = 0x800;

        public const int CK_NO_DBLU = 0x1000;

        public const int CK_NO_USCT = 0x2000;

        public const int CK_NO_TRBC = 0x4000;

        /* hour check mode */

        public const int HC_OFF = 0;

        /// <summary>
        /// Works out to -(0 + 1) = -1, with every bit set in two's complement; PC_ON below comes
        /// out the same way.
        /// </summary>
        public const int HC_ON = -(HC_OFF + 1);

        /* point correction mode */

        public const int PC_OFF = 0;

        public const int PC_ON = -(PC_OFF + 1);

        /* Error Bases */

        public const int VS_OK = 0;

        /// <summary>
        /// Every error constant here is negative and VS_OK is 0, so a test of result &lt; 0 catches
        /// each of them. The codes are sparse; for example, -6 is followed by -54.
        /// </summary>
        public const int VS_WRONG_HANDLE = -1;

        public const int VS_PORT_NOT_OPEN = -2;

        public const int VS_PORT_ALREADY_OPEN = -3;

        public const int VS_PORT_READ_ERROR = -6;

        public const int VS_VAR_TOO_LONG = -54;

        public const int VS_TICKET_NOT_ACTIVATED = -498;

        public const int VS_TICKET_NOT_ALLOWED = -499;

        public const int VS_PERS_CHECKSUM_ERROR = -500;

        public const int VS_INVALID_COMPANY = -501;

        public const int VS_TICKET_EXPIRED = -502;

        public const int VS_INVALID_SEASON = -503;

        public const int VS_NO_POINTS = -504;

        public const int VS_ALL_RIDES_CONSUMED = -505;

        public const int VS_NO_PPO_FOUND = -506;

        public const int VS_PREDATED = -514;

        public const int VS_DOUBLEUSED = -515;

        public const int VS_FALSCHEZEIT = -529;

        public const int VS_STUNDENKARTE_ABGELAUFEN = -530;

        public const int VS_OUT_OF_TIME = -531;

        public const int VS_INVALID_LAYER_DATA = -533;

        public const int VS_GGNR_NOT_MATCH = -542;

        public const int VS_NOT_VALID_THISDAY = -543;

        public const int VS_PERS_ALREADY_LOADED = -546;

        public const int VS_ERR_USECOUNTER = -551;

        public const int VS_ERR_TRANSCOUNTER = -558;
        public const int SIZE_LAYER = 64;
        public const int SIZE_EEL = 50;
        /// <summary>
        /// EntryPoint names the ANSI export LoadLibraryA, and DllImport marshals string as ANSI by
        /// default, so the two match. When loading fails, Win32 returns a null handle, which
        /// arrives here as IntPtr.Zero.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryA")]
        public static extern IntPtr LoadLibrary(string dllToLoad);
        /// <summary>
        /// Returns IntPtr.Zero when the module has no export of that name. procedureName is
        /// marshalled as an ANSI string, which is the form GetProcAddress takes.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        /// <summary>
        /// Once the module's last reference is freed and it unloads, no pointer obtained from
        /// GetProcAddress, and no delegate built from one, may be called again.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool  FreeLibrary(IntPtr hModule);
    }

    /// <summary>
    /// None of these delegates carries an UnmanagedFunctionPointer attribute, so when wrapped
    /// around a native pointer they use the platform default calling convention, which is stdcall
    /// on 32-bit Windows.
    /// </summary>
    internal delegate int TVS_GetTurnstileStatus(int  di);
    internal delegate int TVS_GetNumOfPPOs(int pi);
    /// <summary>
    /// rp is passed by ref, so the callee can write into the caller's TVSString variable, which
    /// must be assigned before the call.
    /// </summary>
    internal delegate int TVS_GetPPOpobz(int   pi, int   ix, ref TVSString rp);
    internal delegate int TVS_GetPPOgsnr(int   pi, int   ix);
    internal delegate int TVS_GetPPOponr(int   pi, int   ix);
    internal delegate int TVS_GetNumOfKLIs(int pi);
    internal delegate int TVS_GetNumOfKREs(int pi);
    internal delegate int TVS_GetKREponr(int   pi, int   ix);
    internal delegate int TVS_GetKRErekn(int   pi, int   ix);
    internal delegate int TVS_GetKRErele(int   pi, int   ix, ref TVSString rp);
    internal delegate int TVS_GetNumOfFixeBits(int   di);
    internal delegate int TVS_GetNumOfVarBits(int  di);
    internal delegate int TVS_GetNumOfGGRs(int  pi);
    internal delegate int TVS_ReadLayerReal(int di, int dv, int pt);
    internal delegate int TVS_GetLayerImage(int di, ref TVSLayer rp, int ds);
    /// <summary>
    /// TVS_ReadLayer and TVS_ProcessLayer have identical parameter lists, yet as distinct delegate
    /// types an instance of one cannot be assigned to the other.
    /// </summary>
    internal delegate int TVS_ReadLayer(int   di, int   ai, int   ci, int   cp, int   sh, int   sn, ref TVSLayer li, int  eis);
    internal delegate int TVS_ProcessLayer(int   di, int   ai, int   ci, int   cp, int   sh, int   sn, ref TVSLayer li, int   eis);
    internal delegate int TVS_SignalPassage(int di);
    internal delegate int TVS_GetSoundFrequency(int   di, int   ix);
    internal delegate int TVS_GetSoundDuration(int   di, int   ix);
    internal delegate int TVS_GetNumOfSounds(int di);
    internal delegate int TVS_GetTicketInfo(int   di, int   tp);
    internal delegate int TVS_SetTransactionCheck(int di, int trin, int trout);
    internal delegate int TVS_SetPointCorrection(int di, int pc);
    internal delegate int TVS_SetHourCheck(int di, int hc);
    internal delegate int TVS_SetCheckMask(int di, int cm);
    internal delegate int TVS_ResetState(int   di);
    internal delegate int TVS_SetCreditValue(int   di, int  pw);
    internal delegate int TVS_SetDebitValue(int   di, int  pw);
    internal delegate int TVS_LoadPersonality(TString fn);
    internal delegate int TVS_IsDepot(int di);
    internal delegate int TVS_GetPermissionID(int di, ref TVSString rp, int rs);
    internal delegate int TVS_GetLight(int di);
    internal delegate int TVS_GetLockTime(int di);
    internal delegate int TVS_SetSerialNumber(int di, int sh, int sn);
}
