#pragma warning disable 1591

namespace Decl {
    
    
    /// <summary>
    ///Module Deklarationen
    ///</summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
    public static class __Global
    {
        
        /// <summary>
        /// The gv fields are static and not readonly, so each starts at 0 and keeps whatever was
        /// last assigned for the life of the process; every caller shares the same slot, so a value
        /// set by one part of the program changes what all others read.
        /// </summary>
        public static int gvOK;
        
        public static int gvJaNein;
        
        public static int gvClbNum;
        
        public static int gvPolNum;
        
        public static int gvStaNum;
        
        public static int gvCommHandle;
        
        public static int gvTrackHandle;
        
        public static int gvSerNumber;
        
        public static int gvChipID;
        
        public static int gvKDDeviceID;
        
        public static int gvMaskNum;
        
        public static int gvNumOfMasks;
        
        public static int gvGesNum;
        
        public static int gvKillDir;
        
        public static int gvGetExpirence;
        
        public static int gvExpDate;
        
        public static int gvAPID;
        
        public static int gvNullInfo;
        
        /// <summary>
        /// Device-kind numbers run from 0 to 7 as plain values, not bits; GER_ALL is 0, so a test
        /// like (x &amp; GER_ALL) is always zero and a kind must be checked with equality.
        /// </summary>
        public const int GER_ALL = 0;
        
        public const int GER_KDDUO = 1;
        
        public const int GER_OPOS = 2;
        
        public const int GER_CO460 = 3;
        
        public const int GER_COX70 = 4;
        
        public const int GER_KDGATE = 5;
        
        public const int GER_CU = 6;
        
        public const int GER_WINPRINTER = 7;
        
        /// <summary>
        /// Feature bits: each PROP value after PROP_NO_RFID is a distinct power of two, so several
        /// can be OR-ed into one int and tested with AND. For example, PROP_RFID |
        /// PROP_DEMO_LICENSE is 1 + 32 = 33, and 33 &amp; PROP_VIRTSKI is 0. PROP_NO_RFID is 0,
        /// meaning no bit set, so it can only be tested by equality.
        /// </summary>
        public const int PROP_NO_RFID = 0;
        
        public const int PROP_RFID = 1;
        
        public const int PROP_RFID_VIRTSKI = 2;
        
        public const int PROP_PRINTER_DRIVER = 4;
        
        public const int PROP_KDGATE_READER = 8;
        
        public const int PROP_VIRTSKI = 16;
        
        public const int PROP_DEMO_LICENSE = 32;
        
        public const int PROP_DTA_WEBSERVICE = 64;
        
        public const int PROP_VIRTUAL_VS = 128;
        
        public const int PROP_ALL_DATACARRIER = 256;
        
        public const int gcAPID = 16;
        
        public const int gcGesNum = 1;
        
        /// <summary>
        /// Success is 0 for both KD_OK and TL_OK, while the error codes further down are negative,
        /// so in these groups a result below 0 signals a failure.
        /// </summary>
        public const int KD_OK = 0;
        
        public const int TL_OK = 0;
        
        /// <summary>
        /// LED states are plain values 0 to 8 plus 15, not bits; mixed states such as green and red
        /// have their own numbers rather than being OR-ed together.
        /// </summary>
        public const int KD_LED_ORANGE = 0;
        
        public const int KD_LED_GREEN = 1;
        
        public const int KD_LED_RED = 2;
        
        public const int KD_LED_GREEN_RED = 3;
        
        public const int KD_LED_GREEN_ORANGE = 4;
        
        public const int KD_LED_RED_ORANGE = 5;
        
        public const int KD_LED_DARK_RED = 6;
        
        public const int KD_LED_DARK_GREEN = 7;
        
        public const int KD_LED_DARK_ORANGE = 8;
        
        /// <summary>
        /// 15 has all four low bits set, the largest value that fits in four bits, and it stands
        /// apart from the 0 to 8 run.
        /// </summary>
        public const int KD_LED_DARK = 15;
        
        public const int NI_EXIST = 0;
        
        public const int NI_DELETED = 1;
        
        /// <summary>
        /// Direction values use bits 0 and 1 (values 0 to 3) and alignment values use bits 2 and 3
        /// (0, 4, 8), so a direction and an alignment OR-ed together can be split again. For
        /// example, RT_TOP_BOTTOM | RT_CENTER is 2 | 4 = 6; then 6 &amp; 3 gives back 2 and 6 &amp;
        /// 12 gives back 4.
        /// </summary>
        public const int RT_LEFT_RIGHT = 1;
        
        public const int RT_TOP_BOTTOM = 2;
        
        public const int RT_RIGHT_LEFT = 3;
        
        /// <summary>
        /// RT_BOTTOM_TOP and RT_LEFT are both 0, so a value with no bits set in either field reads
        /// as both at once.
        /// </summary>
        public const int RT_BOTTOM_TOP = 0;
        
        public const int RT_LEFT = 0;
        
        public const int RT_CENTER = 4;
        
        public const int RT_RIGHT = 8;
        
        /// <summary>
        /// Font choices are consecutive values 0 to 4 and cannot be combined.
        /// </summary>
        public const int TERMINAL_16 = 0;
        
        public const int ARIAL_21 = 1;
        
        public const int ARIAL_21_BOLD = 2;
        
        public const int ARIAL_28 = 3;
        
        public const int ARIAL_28_BOLD = 4;
        
        public const int TS_PRESENT = 1;
        
        /// <summary>
        /// The four STO values count from 1, so 0 matches none of them.
        /// </summary>
        public const int STO_QUIT = 1;
        
        public const int STO_COMMAND = 2;
        
        public const int STO_KILL = 3;
        
        public const int STO_RIGHT = 4;
        
        /// <summary>
        /// TO values are bits: 1, 4 and 16384 (0x4000, bit 14) can be OR-ed, and TO_NONE is 0 for
        /// no option. For example, TO_FASTMODE | TO_METAMORPHOSE is 5, and adding TO_ERRORFLAG
        /// gives 16389.
        /// </summary>
        public const int TO_NONE = 0;
        
        public const int TO_FASTMODE = 1;
        
        public const int TO_METAMORPHOSE = 4;
        
        public const int TO_ERRORFLAG = 16384;
        
        public const int KD_WAIT_FOREVER = 0;
        
        #region Errorcodes of keydetector:
        //Errorcodes of keydetector:

        public const int ERR_INVALID_HANDLE = -1;
        
        /// <summary>
        /// Key detector error codes are negative and mostly consecutive from -1 downward; a number
        /// that falls in a gap between them matches no constant here.
        /// </summary>
        public const int ERR_PORT_NOT_OPEN = -2;
        
        public const int ERR_PORT_IS_OPEN = -3;

        public const int ERR_INVALID_BAUDRATE = -4;
        
        public const int ERR_PORT_OPEN = -5;
        
        public const int ERR_READ = -6;
        
        public const int ERR_WRITE = -7;

        public const int ERR_SYSTEM = -8;
        
        public const int ERR_MEMORY = -9;
        
        public const int ERR_BUFFERSIZE = -10;
        
        public const int ERR_USER_ABORT = -11;
        
        public const int ERR_TIMEOUT = -12;

        public const int ERR_TIMEOUT_READ = -13;
        
        public const int ERR_TIMEOUT_RECEIVE = -14;
        
        public const int ERR_INVALID_KEY = -15;
        
        public const int ERR_SETHANDSAKE = -16;
        
        public const int ERR_DURATION = -17;
        
        public const int ERR_GETHANDSAKE = -18;

        /// <summary>
        /// -19 is skipped between ERR_GETHANDSAKE and this code, so a returned -19 has no name.
        /// </summary>
        public const int ERR_INVALID_COMMAND = -20;
        
        public const int ERR_ACCESS_DENIED = -21;
        
        public const int ERR_INVALID_BOOT = -22;

        /// <summary>
        /// The next band, -50 to -61, is separate from the -1 to -22 band above; the numbers in
        /// between have no names here.
        /// </summary>
        public const int ERR_TDF_FILE = -50;
        
        public const int ERR_UNSUPPORTED_MASK = -51;
        
        public const int ERR_VAR_NOT_FOUND = -52;
        
        public const int ERR_INVALID_TYPE = -53;
        
        public const int ERR_DATA_TOO_LONG = -54;
        
        public const int ERR_INVALID_CHAR = -55;
        
        public const int ERR_MASK = -56;

        public const int ERR_INVALID_APPLICATION = -57;
        
        public const int ERR_INVALID_CHIP = -58;
        
        public const int ERR_INVALID_TRACK = -59;
        
        public const int ERR_TOO_LESS_BYTES = -60;
        
        public const int ERR_TOO_LESS_CS_BITS = -61;

        /// <summary>
        /// -75 to -79 are named here, and -78 and -79 are named again just below, so each of those
        /// two numbers has two names. The compiler accepts this, but two such names cannot both be
        /// case labels in one switch, and a returned -78 equals both ERR_KD_WRITE_LEVEL1 and
        /// ERR_KD_RIGHT_CONFLICT.
        /// </summary>
        public const int ERR_KD_WRITE_PASSWORD = -75;
        
        public const int ERR_KD_READ_SERNUM = -76;
        
        public const int ERR_KD_WRITE_PROT_WORD = -77;
        
        public const int ERR_KD_WRITE_LEVEL1 = -78;
        
        public const int ERR_KD_WRITE_FORMATINFO = -79;

        public const int ERR_KD_RIGHT_CONFLICT = -78;
        
        public const int ERR_KD_TAG_INVALID = -79;
        
        public const int ERR_KD_EXPIRENCE = -80;
        
        public const int ERR_KD_INCONSISTENCE = -81;
        
        /// <summary>
        /// -82 is skipped, so nothing here names that value.
        /// </summary>
        public const int ERR_KD_RIGHTS_CHECKSUM = -83;
        
        public const int ERR_KD_RW_DISABLED = -84;

        public const int ERR_KD_ID_EXISTS = -85;
        
        public const int ERR_KD_NO_ACK = -86;

        public const int ERR_KD_BLOCKNUMBER = -87;
        
        public const int ERR_KD_TRACK_EXISTS = -88;

        public const int ERR_KD_ORDER = -98;
        
        public const int ERR_KD_LOGIN = -99;

        public const int ERR_KD_INVALID_DATE = -103;
        
        public const int ERR_KD_FRAM = -104;
        
        public const int ERR_KD_CM_ERROR = -105;
        
        public const int ERR_KD_WRITE_NO_READ = -109;
        
        public const int ERR_KD_FLASH = -110;
        
        public const int ERR_KD_SECURITY = -111;

        public const int ERR_KD_PARAMETER = -114;
        
        public const int ERR_KD_READ = -115;

        public const int ERR_KD_PASSWORD = -119;

        public const int ERR_KD_INVALIDDATA = -122;
        
        public const int ERR_KD_NOSIZE = -123;

        public const int ERR_KD_TIMEOUT_WRITE = -124;

        public const int ERR_KD_WRITE = -127;
        #endregion
        
        /// <summary>
        /// These codes sit far below the key detector band, from -800 and from -900 downward; -800
        /// is also MT_WRONGIMAGE further down, so that number alone does not say which group it
        /// came from.
        /// </summary>
        public const int ERR_COM_INTEROP = -800;
        
        public const int ERR_AS370_NOT_FOUND = -900;
        
        public const int ERR_AS370_ERROR = -901;
        
        public const int ERR_LOAD_VSPERS = -902;
        
        public const int ERR_CREATE_VSPERS = -903;
        
        public const int ERR_WRONG_DEVICE_TYP = -904;
        
        public const int ERR_OPEN_PORT = -905;
        
        public const int ERR_NO_LAYER_FOUND = -906;
        
        public const int ERR_READING_HWID = -907;
        
        public const int ERR_SECURITY_ERROR = -908;

        public const int ERR_OPEN_TED_FILE = -909;
        
        public const int ERR_OPEN_OPT_MASK = -910;
        
        public const int ERR_ERASING_TICKET = -911;
        
        public const int ERR_GET_TICKET = -912;
        
        public const int ERR_DEL_LAYER = -913;
        
        public const int ERR_WRONG_WETY = -914;
        
        public const int ERR_LOAD_BITMAP = -915;
        
        public const int ERR_PRINT_TICKET = -916;

        public const int ERR_LOAD_KDLIB = -917;

        /// <summary>
        /// -918 to -929 have no name; the group continues at -930.
        /// </summary>
        public const int ERR_FWUPDATE_DEVICE = -930;
        
        public const int ERR_FW_ISUPTODATE = -931;
        
        public const int ERR_INVALID_PARAMS = -932;
        
        public const int ERR_NOT_READABLE = -933;

        #region Errorcodes of chipcard:
        //Errorcodes of chipcard:
        public const int CHARGE_RETRY = -1;
        /// <summary>
        /// Unlike the other groups, the KC values are positive: 0x80 to 0x85 is 128 to 133, and
        /// success is KC_OK = 128, not 0, so a test for zero or for a negative result does not fit
        /// them. CHARGE_RETRY above is -1, the same number as ERR_INVALID_HANDLE.
        /// </summary>
        public const int KC_OK = 0x80;
        public const int KC_PARAM_BLOCK = 0x81;
        public const int KC_SET_INTERROG = 0x82;
        public const int KC_CLR_INTERROG = 0x83;
        public const int KC_SET_KEYNUMBER = 0x84;
        public const int KC_GETVERSION = 0x85;

        #endregion
        
        /// <summary>
        /// PORT_DEFAULT (-2) and PORT_GENERIC (-1) share their numbers with ERR_PORT_NOT_OPEN and
        /// ERR_INVALID_HANDLE, so only the call a value is passed to or returned from tells them
        /// apart.
        /// </summary>
        public const int PORT_DEFAULT = -2;
        
        public const int PORT_GENERIC = -1;
        
        /// <summary>
        /// EX values form a plain 0 to 3 scale, not bits, although EX_ALLWAYS (3) has the same bits
        /// as EX_ERROR | EX_NOTERROR.
        /// </summary>
        public const int EX_NEVER = 0;
        
        public const int EX_ERROR = 1;
        
        public const int EX_NOTERROR = 2;
        
        public const int EX_ALLWAYS = 3;
        
        /// <summary>
        /// Here 0 means a checksum error, so in this group a zero result is not success, unlike
        /// KD_OK and TL_OK.
        /// </summary>
        public const int CSUM_ERROR = 0;
        
        public const int CSUM_NONE = 1;
        
        public const int CSUM_OK = 2;
        
        /// <summary>
        /// Together these four give the serial framing: 8 data bits, parity 'N', 1 stop bit, at
        /// 19200 baud. KV_PARITY is a char, not an int, so it is handed over as a letter.
        /// </summary>
        public const char KV_PARITY = 'N';
        
        public const int KV_DATABITS = 8;
        
        public const int KV_STOPBITS = 1;
        
        public const int KV_BAUDRATE = 19200;
        
        public const int VS_UNDEFINED = 0;
        
        public const int VS_DEFINED = 1;
        
        /// <summary>
        /// DTYP_DEFAULT is -1, which keeps it apart from the real device types counted from 0.
        /// </summary>
        public const int DTYP_DEFAULT = -1;
        
        public const int DTYP_KEYDET = 0;
        
        public const int DTYP_OPOS = 1;
        
        public const int DTYP_CO360_3 = 2;
        
        public const int DTYP_CO360_4 = 3;
        
        public const int TYPE_SERVER = 0;
        
        public const int TYPE_POS_POC = 1;
        
        public const int TYPE_KEYTERMINAL = 2;
        
        public const int TYPE_LOCKER = 3;
        
        public const int CONT_LAN = 0;
        
        public const int CONT_INTERNET = 1;
        
        public const int CONT_SPECIAL = 2;
        
        /// <summary>
        /// KV_OK is 0; INVALID_KV_HANDLE is -1, the same number as ERR_INVALID_HANDLE and
        /// CHARGE_RETRY.
        /// </summary>
        public const int KV_OK = 0;
        public const int INVALID_KV_HANDLE = -1;

        /// <summary>
        /// The IC codes run from -400 to -405; -404 is also MT_ERROR_DOWNLOAD further down.
        /// </summary>
        public const int ERR_IC_SESSION = -400;
        public const int ERR_IC_FILE_NOT_FOUND = -401;
        public const int ERR_IC_LOAD_FILE = -402;
        public const int ERR_IC_WRITE_FILE = -403;
        public const int ERR_IC_ACCESS_DENIED = -404;
        public const int ERR_IC_TASK_COMBINATION = -405;

        /// <summary>
        /// FIRST_VALUE_ERROR and LAST_VALUE_ERROR bound a band. Because the codes are negative, a
        /// code c lies in it when c &lt;= -500 and c &gt;= -599; for example, -527 does and -600
        /// does not. FIRST_VALUE_ERROR and ERR_OVERFLOW are both -500.
        /// </summary>
        public const int FIRST_VALUE_ERROR = -500;
        public const int ERR_OVERFLOW = -500;
        public const int ERR_CREDIT_LIMIT = -501;
        public const int ERR_DEBIT_LIMIT = -502;
        public const int ERR_CRED_NOTALLOWED = -503;
        public const int ERR_TIMED_CREDIT_LIMIT = -504;
        public const int ERR_TIMED_DEBIT_LIMIT = -505;
        public const int ERR_RELOAD_DISABLED = -506;
        public const int ERR_TIMEDLIMIT_PARAMS = -507;
        public const int ERR_ILLEGAL_OPERATION = -508;
        public const int ERR_TRANSACTION = -509;
        public const int ERR_CHECKSUM = -510;
        public const int ERR_KEY_BLOCKED = -511;
        public const int ERR_KEY_ERASED = -512;
        public const int ERR_TRANSMEM = -513;
        public const int ERR_MEMOVERFLOW = -514;
        public const int ERR_DATABASEERROR = -515;
        public const int ERR_COM_SIZE = -516;
        public const int ERR_COM_LCR = -517;
        public const int ERR_COM_MAGIC = -518;
        public const int ERR_PARAFILE_READ = -519;
        public const int ERR_PARAFILE_STRUCT = -520;
        public const int ERR_PARFILE_COMMAND = -521;
        public const int ERR_PARFILE_TYPE = -522;
        public const int ERR_PARFILE_WRITE = -523;
        public const int ERR_INVALID_DEVICE = -524;
        public const int ERR_NO_ADRESS = -525;
        public const int ERR_APPLICATION_FILE = -526;
        public const int ERR_LIMIT_REACHED = -527;
        public const int ERR_DATE_TIME = -528;
        public const int ERR_SECURITY1 = -529;
        public const int ERR_SECURITY2 = -530;
        public const int ERR_SECURITY3 = -531;
        public const int ERR_NO_LOGIN = -532;
        public const int ERR_SEND_HOST = -533;
        public const int ERR_ROW_EXISTS = -534;
        public const int ERR_NO_HOST = -535;
        public const int ERR_ROW_NOTFOUND = -536;
        public const int ERR_REMOTE_DATA = -537;
        public const int ERR_DB_UPDATE = -538;
        public const int ERR_DATALENGTH = -539;
        public const int ERR_PASSWORD = -540;
        public const int ERR_LOGINKEY = -541;
        public const int ERR_SESSION = -542;
        public const int ERR_ALLREADY_LOGGED_ON = -543;
        public const int ERR_UNKNOWN_USER = -544;
        public const int ERR_USER_NOT_ALLOWED = -545;
        public const int ERR_ONLINE_ONLY = -546;
        public const int ERR_INVALID_IMAGE = -550;
        public const int ERR_INVALID_SRNR = -551;
        public const int ERR_INVALID_STEP = -552;
        /// <summary>
        /// LAST_VALUE_ERROR is -599, while the lowest named code above is -552, so a range test
        /// also accepts -553 to -599 and the unnamed -547 to -549.
        /// </summary>
        public const int LAST_VALUE_ERROR = -599;
        /// <summary>
        /// -600, -700 and -701 fall outside the value band, so the range test above rejects them.
        /// </summary>
        public const int ERR_WRONGCARD = -600;
        public const int ERR_NOPICTURE = -700;
        public const int ERR_NOPICTUREURL = -701;
        
        #region Print/Display Fehler
        /// <summary>
        /// Printer and display codes start at -200; -208 to -299 have no name, and the file group
        /// picks up at -300.
        /// </summary>
        public const int ERR_LPT = -200;
        
        public const int ERR_COLOR = -201;
        
        public const int ERR_ABORT = -202;
        
        public const int ERR_NOT_READY = -203;
        
        public const int ERR_PAPER_END = -204;
        
        public const int ERR_INVALID_RESPONSE = -205;
        
        public const int ERR_DIGNUM_NOT_EVEN = -206;
        
        public const int ERR_DIGITS_INVALID = -207;
        
        public const int ERR_OPEN_FILE = -300;
        
        public const int ERR_READ_FILE = -301;
        
        public const int ERR_WRITE_FILE = -302;
        
        public const int ERR_TED_FILE = -303;
        
        public const int ERR_INVALID_MASK = -304;
        
        /// <summary>
        /// ERR_PRINTER_START and ERR_STACKER_NOTICKET are both -1101, so the start marker is itself
        /// a real code. Together with ERR_PRINTER_END (-3700) it brackets the printer codes, which
        /// all lie between -1101 and -3700.
        /// </summary>
        public const int ERR_PRINTER_START = -1101;
        
        public const int ERR_STACKER_NOTICKET = -1101;
        
        public const int ERR_STACKER_TICKETJAM = -1102;
        
        public const int ERR_PRINTER_NOTICKET = -1201;
        
        public const int ERR_PRINTER_TICKETJAM = -1202;
        
        public const int ERR_TRANSP_TICKETJAM = -1302;
        
        public const int ERR_RETRACT_NOTICKET = -1401;
        
        public const int ERR_RETRACT_TICKETJAM = -1402;

        public const int ERR_HEAD_POSITION_UNKN1 = -1503;
        
        public const int ERR_HEAD_POSITION_UNKN2 = -1603;
        
        public const int ERR_STROBE_TIME_ERROR = -1703;
        
        public const int ERR_INVALID_PARAMETER = -2003;
        
        public const int ERR_INVALID_CO_COMMAND = -2103;
        
        public const int ERR_RIBBON_ERROR = -2202;
        
        public const int ERR_DOWNLOAD_ERROR = -2303;
        
        public const int ERR_BARCODESCANNER = -2403;
        
        public const int ERR_BARCODEDATA = -2503;
        
        public const int ERR_BARCODE = -2504;

        public const int ERR_TICKET_PSOTION = -2604;
        
        public const int ERR_TICKET_JAM_TRAY = -2802;
        
        public const int ERR_TRAY_POSITION = -2803;
        
        public const int ERR_NO_TRAY = -2903;
        
        public const int ERR_BLL_LCA = -3003;
        
        public const int ERR_THERMOSENSOR = -3103;
        
        public const int ERR_WARMING_UP = -3203;
        
        public const int ERR_TICKET_LENGTH = -3502;
        
        public const int ERR_PARAMETER_FLASH = -3603;
        
        public const int ERR_PRINTER_END = -3700;

        #endregion

        /// <summary>
        /// BT_BLOCKALARM is 3, the bits of BT_BLOCKED (1) and BT_ALARM (2) together.
        /// </summary>
        public const int BT_NONE = 0;
        
        public const int BT_BLOCKED = 1;
        
        public const int BT_ALARM = 2;
        
        public const int BT_BLOCKALARM = 3;
        
        public const int LS_NONE = 0;
        
        public const int LS_CHANGED = 1;
        
        #region Kernel
        /// <summary>
        /// GET_VS selectors count from 0, with GET_VS_DEVICE_ID at -1 outside that run.
        /// </summary>
        public const int GET_VS_SRNR = 0;
        
        public const int GET_VS_APPLICATION = 1;
        
        public const int GET_VS_KERNEL = 2;
        
        public const int GET_VS_LCA = 3;
        
        /// <summary>
        /// GET_VS_RFID and GET_VS_LCA are both 3, so passing either one hands the same number to
        /// the callee.
        /// </summary>
        public const int GET_VS_RFID = 3;
        
        public const int GET_VS_DEVICE_ID = -1;
        #endregion
        
        /// <summary>
        /// SO_BOTH is 3, which equals SO_MAGAZINE | SO_FRONT, and SO_NONE is 0.
        /// </summary>
        public const int SO_NONE = 0;
        
        public const int SO_MAGAZINE = 1;
        
        public const int SO_FRONT = 2;
        
        public const int SO_BOTH = 3;

        #region As300
        /// <summary>
        /// READ values are single bits and can be OR-ed. Bits 5 to 7 (32, 64, 128) are unused, so
        /// the second run starts at 256. For example, READ_READ | READ_SRNR | READ_ONCE is 1 + 16 +
        /// 1024 = 1041.
        /// </summary>
        public const int READ_READ = 1;
        
        public const int READ_INTERNAL = 2;
        
        public const int READ_GET = 4;
        
        public const int READ_EXIT = 8;
        
        public const int READ_SRNR = 16;
        
        public const int READ_START = 256;
        
        public const int READ_STOP = 512;
        
        public const int READ_ONCE = 1024;
        
        public const int READ_IMAGE = 2048;
        #endregion
        
        /// <summary>
        /// KILL values are the four bits 1, 2, 4 and 8 and can be combined.
        /// </summary>
        public const int KILL_ELECTRICAL = 1;
        
        public const int KILL_OPTICAL = 2;
        
        public const int KILL_INTERNAL = 4;
        
        public const int KILL_OPTICAL_ANYWAY = 8;
        
        /// <summary>
        /// Antenna values use the bits 4 through 32; bits 1 and 2 are not used by this group.
        /// </summary>
        public const int ANT1_125KHZ = 4;
        
        public const int ANT2_125KHZ = 8;
        
        public const int ANT1_13MHZ = 16;
        
        public const int ANT2_13MHZ = 32;
        
        /// <summary>
        /// ANT_SLOT and ANT_EXTERNAL are combinations, not new bits: 20 is 16 + 4 (ANT1_13MHZ |
        /// ANT1_125KHZ) and 40 is 32 + 8 (ANT2_13MHZ | ANT2_125KHZ). A test like (x &amp; ANT_SLOT)
        /// != 0 is true if either bit is set; requiring both needs (x &amp; ANT_SLOT) == ANT_SLOT.
        /// </summary>
        public const int ANT_SLOT = 20;
        
        public const int ANT_EXTERNAL = 40;
        
        public const int LEPO_SCHACHT1 = 4;
        
        public const int LEPO_SCHACHT2 = 5;

        public const int HEAD_OPERATING_TEMPERATURE = 57;
        
        public const int HEAD_OPERATING_TEMPERATURE_OPOS = 62;

        /// <summary>
        /// These flags are uint, unlike most constants here. An expression that mixes them with int
        /// values is widened to long and needs a cast to go back; FLAG_RESET is 0 and clears every
        /// bit.
        /// </summary>
        public const uint FLAG_RESET = 0x00000000;
        
        public const uint FLAG_GETCARD = 0x00000001;
        
        public const uint FLAG_READCARD = 0x00000002;
        
        public const uint FLAG_KILLOPTICAL = 0x00000004;
        
        public const uint FLAG_KILLELECTRICAL = 0x00000008;
        
        public const uint FLAG_CODECARD = 0x00000010;
        
        public const uint FLAG_PRINTCARD = 0x00000020;
        
        public const uint FLAG_EXITCARD = 0x00000040;
        
        public const uint FLAG_FILEDOWNLOAD = 0x00000080;
        
        public const uint FLAG_URLDOWNLOAD = 0x00000100;
        
        public const uint FLAG_FTPUPLOAD = 0x00000200;
        
        /// <summary>
        /// Each result flag is its request flag shifted left by 16. For example, FLAG_GETCARD 0x1
        /// &lt;&lt; 16 is 0x00010000 and FLAG_FTPUPLOAD 0x200 &lt;&lt; 16 is 0x02000000. So request
        /// bits sit in the low 16 bits and result bits in the high 16, and one uint can hold both.
        /// </summary>
        public const uint FLAG_GETCARD_RESULT = 0x00010000;
        
        public const uint FLAG_READCARD_RESULT = 0x00020000;
        
        public const uint FLAG_KILLOPTICAL_RESULT = 0x00040000;
        
        public const uint FLAG_KILLELECTRICAL_RESULT = 0x00080000;
        
        public const uint FLAG_CODECARD_RESULT = 0x00100000;
        
        public const uint FLAG_PRINTCARD_RESULT = 0x00200000;
        
        public const uint FLAG_EXITCARD_RESULT = 0x00400000;
        
        public const uint FLAG_FILEDOWNLOAD_RESULT = 0x00800000;
        
        public const uint FLAG_URLDOWNLOAD_RESULT = 0x01000000;
        
        public const uint FLAG_FTPUPLOAD_RESULT = 0x02000000;
        
        /// <summary>
        /// QMI selectors count from 1 to 11; 0 selects nothing named here.
        /// </summary>
        public const int QMI_MASK_NUMBER = 1;
        
        public const int QMI_NUM_OF_OBJECTS = 2;
        
        public const int QMI_MASK_NAME = 3;
        
        public const int QMI_MASK_SIZEX = 4;
        
        public const int QMI_MASK_SIZEY = 5;
        
        public const int QMI_MASK_OFFSETX = 6;
        
        public const int QMI_MASK_OFFSETY = 7;
        
        public const int QMI_MASK_GRIDX = 8;
        
        public const int QMI_MASK_GRIDY = 9;
        
        public const int QMI_MASK_FLAGS = 10;
        
        public const int QMI_MASK_VARNISH = 11;

        #region message to the gui
        /// <summary>
        /// Message constants reuse small numbers across subgroups: the order values 0 to 2, hide
        /// and show 0 and 1, and the message ids 1 to 14 overlap. A value therefore only has
        /// meaning in the slot it is sent in.
        /// </summary>
        public const int MSG_MOTERM_HANDLE = 1;
        
        public const int MSG_MOTERM_CLOSED = 2;
        
        public const int MSG_ORDER_MOTERM_WINS = 3;
        
        public const int MSG_ORDER_TOP2BOTTOM = 0;
        
        public const int MSG_ORDER_OPTIMIZED = 1;
        
        public const int MSG_ORDER_LEFT2RIGHT = 2;
        
        /// <summary>
        /// MSG_AUTOORDER_ON and MSG_MOTERM_CLR_STARTED are both 5, and the OFF and ENDED values are
        /// both 6.
        /// </summary>
        public const int MSG_AUTOORDER_ON = 5;
        
        public const int MSG_AUTOORDER_OFF = 6;
        
        public const int MSG_SHOWHIDE_MOTERMS = 4;
        
        public const int MSG_HIDE_MOTERM = 0;
        
        public const int MSG_SHOW_MOTERM = 1;
        
        public const int MSG_MOTERM_CLR_STARTED = 5;
        
        public const int MSG_MOTERM_CLR_ENDED = 6;
        
        public const int MSG_OFF_EXIT_CONNECTED = 10;
        
        public const int MSG_ONLINE_AVAILABLE = 11;
        
        public const int MSG_OFF_MODE_STARTED = 12;
        
        public const int MSG_OFF_EXIT_NO_CONNECT = 13;
        
        public const int MSG_CLOSE_OFFMODE = 14;
        
        /// <summary>
        /// Each marker is a two-character string: 'c' followed by one character written as a
        /// four-digit \x escape, which C# reads as a single character. Only that second character
        /// tells the markers apart, and as const strings they compare by value with ==.
        /// </summary>
        public const string MAGIC_PERSONALITY = "c\x00E5";
        
        public const string MAGIC_TRANSCTION_ROW = "c\x00E6";
        
        public const string MAGIC_SESSION_HEADER = "c\x00E7";
        
        public const string MAGIC_CLEARING = "c\x00E8";
        
        public const string MAGIC_APPLICATION = "c\x00E9";
        
        public const string MAGIC_CLEAR_MEMORY = "c\x00EA";
        
        public const string MAGIC_SETTIME = "c\x00EB";
        
        public const string MAGIC_RESULT = "c\x00EC";
        
        public const string MAGIC_DEBITTRANSACTION = "c\x00ED";
        
        public const string MAGIC_RELEASE = "c\x00FF";
        
        public const string MAGIC_TRANSCTION_ROW_PC = "c\x00E4";
        #endregion

        public const uint MAGIC_SECURITY_FILE = 2007097531;
        
        /// <summary>
        /// GC_OK is 0 and GC_CHANGED is 1; the errors that follow are negative, so any result of 0
        /// or more is one of these two.
        /// </summary>
        public const int GC_OK = 0;
        
        public const int GC_CHANGED = 1;
        
        /// <summary>
        /// GC errors -500 to -525 reuse the numbers of the ERR codes from ERR_OVERFLOW down, so
        /// -500 is both GC_ERR_WRITE_FILE and ERR_OVERFLOW. GC_ERR_INVALID_DEVICE (-513) and
        /// GC_INVALID_DEVICE (-515) are different values despite the similar names.
        /// </summary>
        public const int GC_ERR_WRITE_FILE = -500;
        
        public const int GC_ERR_READ_FILE = -501;
        
        public const int GC_ERR_INVALID_IMAGE = -502;
        
        public const int GC_INVALID_HOST_COMMAND = -503;
        
        public const int GC_MEMORY_SIZE = -504;
        
        public const int GC_INVALID_TERMINAL_ID = -505;
        
        public const int GC_INVALID_OFFSET = -506;
        
        public const int GC_INVALID_SIZE = -507;
        
        public const int GC_INVALID_DATE = -508;
        
        public const int GC_RECORD_LOST = -509;
        
        public const int GC_LCR_ERROR = -510;
        
        public const int GC_STARTADRESS_ERROR = -511;
        
        public const int GC_MEMORY_ERROR = -512;
        
        public const int GC_ERR_INVALID_DEVICE = -513;
        
        public const int GC_MAGIC_ERROR = -514;
        
        public const int GC_INVALID_DEVICE = -515;
        
        public const int GC_INVALID_MEMBER = -516;
        
        public const int GC_INVALID_COMMUNITY = -517;
        
        public const int GC_DATACARRIER_CHANGED = -518;
        
        public const int GC_LAYER_IN_USE = -519;
        
        public const int GC_LAYER_EXPIRED = -520;
        
        public const int GC_INVALID_CHANGE = -521;
        
        public const int GC_PERS_ERROR = -522;
        
        public const int GC_PREDATED = -523;
        
        public const int GC_EXPIRED = -524;
        
        public const int GC_NOPOINTS = -525;
        
        /// <summary>
        /// TT values run from 0 to 6 and then from 10 to 14; 7 to 9 have no name.
        /// </summary>
        public const int TT_PRODUCE = 0;
        
        public const int TT_STORNO = 1;
        
        public const int TT_AUFD = 2;
        
        public const int TT_ALTG = 3;
        
        public const int TT_BEHT = 4;
        
        public const int TT_STAT = 5;
        
        public const int TT_ALL = 6;
        
        public const int TT_PROD = 10;
        
        public const int TT_PROD_ACT = 11;
        
        public const int TT_ACT = 12;
        
        public const int TT_DEB = 13;
        
        public const int TT_ACT_DEB = 14;
        
        /// <summary>
        /// MT codes overlap other groups: -404 equals ERR_IC_ACCESS_DENIED and -800 equals
        /// ERR_COM_INTEROP.
        /// </summary>
        public const int MT_ERROR_DOWNLOAD = -404;
        
        public const int MT_ERROR_FTPUPLOAD = -499;
        
        public const int MT_WRONGIMAGE = -800;
        
        public const int MT_WRONGHASH = -801;
        
        public const int MT_IMAGETIMEOUT = -802;
        
        public const int MT_ERROR_CRYPTING = -999;
        
        /// <summary>
        /// PV ids are not in numeric order: 10006 sits between 10010 and 10011, and 10001 to 10005,
        /// 10007 to 10009 and 10014 have no name.
        /// </summary>
        public const int PV_NN_VN = 10000;
        
        public const int PV_AUSGABEZEIT = 10010;
        
        public const int PV_JAHRESZAHL = 10006;
        
        public const int PV_KARTENTYP = 10011;
        
        public const int PV_PERSONENTYP = 10012;
        
        public const int PV_KARTENNR = 10013;
        
        public const int PV_KANR_LFNR = 10015;
        
        public const int PV_STANDORT = 10016;
        
        /// <summary>
        /// MASK type values 0 to 3 are plain values, not bits.
        /// </summary>
        public const int MASK_STRING = 0;
        
        public const int MASK_INTEGER = 1;
        
        public const int MASK_DOUBLE = 2;
        
        public const int MASK_DATETIME = 3;
        
        /// <summary>
        /// CM values count from 1, so 0 matches none of them.
        /// </summary>
        public const int CM_IREADER = 1;
        
        public const int CM_KEYMOBILE = 2;
        
        public const int CM_VIRTUALREADER = 3;
        
        public const int CM_PDA_READER = 4;
        
        public const int CM_VIRTUAL_UNC = 5;
        
        #region Flags for asynchronous print
        /// <summary>
        /// These print flags are int, while the FLAG_ group above is uint. FLAG_PRINT_OK and
        /// FLAG_GETCARD are both 1, and FLAG_INIT and FLAG_RESET are both 0, so only name and type
        /// tell the groups apart. Print results use bits 1 and 2 and RFID results use 4 and 8, so
        /// one int can carry both outcomes.
        /// </summary>
        public const int FLAG_INIT = 0x00000000;
        
        public const int FLAG_PRINT_OK = 0x00000001;
        
        public const int FLAG_PRINT_ERROR = 0x00000002;
        
        public const int FLAG_RFID_OK = 0x00000004;
        
        public const int FLAG_RFID_ERROR = 0x00000008;
        #endregion
    }
}

#pragma warning restore 1591
