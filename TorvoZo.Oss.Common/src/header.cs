#if OSS_COMMON_031_ENUMS // built from TorvoZo.Oss/src/Common (newer copy)
namespace TorvoZo.Oss.Common {
    /// <summary>
    /// All is 0, so an unset filter applies no restriction.
    /// </summary>
    [global::System.Serializable]
    public enum ActiveFilter : int {
        All = 0,
        Active = 1,
        Inactive = 2,
    }
}
#endif
#if OSS_COMMON_031_ENUMS // built from TorvoZo.Oss/src/Common (newer copy)
namespace TorvoZo.Oss.Common {
    /// <summary>
    /// Cancelation is 0, so an unset reason reads as Cancelation.
    /// </summary>
    public enum BlockingReason : int {
        Cancelation = 0,
        Refund = 1,
        Copy = 2,
        NewCard = 3,
        User = 4,
    }
}
#endif
#if OSS_COMMON_031_ENUMS // built from TorvoZo.Oss/src/Common (newer copy)
namespace TorvoZo.Oss.Common {
    /// <summary>
    /// Numbers run without gaps from 0 to 29. Append new field types at the end so existing numbers
    /// keep their meaning.
    /// </summary>
    [global::System.Serializable]
    public enum ContactFieldType : int {
        AdditionalName = 0,
        AdditionalFirstName = 1,
        AdditionalLastName = 2,
        MiddleName = 3,
        Gender = 4,
        Salutation = 5,
        Title = 6,
        BirthDate = 7,
        Nationality = 8,
        Abbreviation = 9,
        Description = 10,
        Phone = 11,
        MobilePhone = 12,
        Email = 13,
        WebSite = 14,
        Fax = 15,
        Language = 16,
        AcceptsMailing = 17,
        AcceptsUsageOfPersonalData = 18,
        AcceptsSubmissionOfPersonalData = 19,
        Iban = 20,
        UID = 21,
        City = 22,
        ZipCode = 23,
        Address1stLine = 24,
        Address2ndLine = 25,
        Address3rdLine = 26,
        Address4thLine = 27,
        CountryCode = 28,
        RegionName = 29,
    }
}
#endif
#if OSS_COMMON_031_ENUMS // built from TorvoZo.Oss/src/Common (newer copy)
namespace TorvoZo.Oss.Common {
    /// <summary>
    /// B2C is 0, so an unset contact type reads as B2C.
    /// </summary>
    [global::System.Serializable]
    public enum ContactType : int {
        B2C = 0,
        B2B = 1,
        Group = 2,
    }
}
#endif
namespace TorvoZo.Oss.Common {
    /// <summary>
    /// None is 0 and is the default. The codes are alphabetical and numbered 1 to 240, so a code
    /// added later must take a new number at the end instead of shifting the rest.
    /// </summary>
    [global::System.Serializable]
    public enum CountryCode : int {
        None = 0,
        AD = 1,
        AE = 2,
        AF = 3,
        AG = 4,
        AI = 5,
        AL = 6,
        AM = 7,
        AN = 8,
        AO = 9,
        AQ = 10,
        AR = 11,
        AS = 12,
        AT = 13,
        AU = 14,
        AW = 15,
        AX = 16,
        AZ = 17,
        BA = 18,
        BB = 19,
        BD = 20,
        BE = 21,
        BF = 22,
        BG = 23,
        BH = 24,
        BI = 25,
        BJ = 26,
        BM = 27,
        BN = 28,
        BO = 29,
        BR = 30,
        BS = 31,
        BT = 32,
        BV = 33,
        BW = 34,
        BY = 35,
        BZ = 36,
        CA = 37,
        CC = 38,
        CD = 39,
        CF = 40,
        CG = 41,
        CH = 42,
        CI = 43,
        CK = 44,
        CL = 45,
        CM = 46,
        CN = 47,
        CO = 48,
        CR = 49,
        CU = 50,
        CV = 51,
        CX = 52,
        CY = 53,
        CZ = 54,
        DE = 55,
        DJ = 56,
        DK = 57,
        DM = 58,
        DO = 59,
        DZ = 60,
        EC = 61,
        EE = 62,
        EG = 63,
        EH = 64,
        ER = 65,
        ES = 66,
        ET = 67,
        FI = 68,
        FJ = 69,
        FK = 70,
        FM = 71,
        FO = 72,
        FR = 73,
        GA = 74,
        GB = 75,
        GD = 76,
        GE = 77,
        GF = 78,
        GH = 79,
        GI = 80,
        GL = 81,
        GM = 82,
        GN = 83,
        GP = 84,
        GQ = 85,
        GR = 86,
        GS = 87,
        GT = 88,
        GU = 89,
        GW = 90,
        GY = 91,
        HK = 92,
        HM = 93,
        HN = 94,
        HR = 95,
        HT = 96,
        HU = 97,
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1706:ShortAcronymsShouldBeUppercase", MessageId = "Member")]
        ID = 98,
        IE = 99,
        IL = 100,
        IN = 101,
        IO = 102,
        IQ = 103,
        IR = 104,
        IS = 105,
        IT = 106,
        JM = 107,
        JO = 108,
        JP = 109,
        KE = 110,
        KG = 111,
        KH = 112,
        KI = 113,
        KM = 114,
        KN = 115,
        KP = 116,
        KR = 117,
        KW = 118,
        KY = 119,
        KZ = 120,
        LA = 121,
        LB = 122,
        LC = 123,
        LI = 124,
        LK = 125,
        LR = 126,
        LS = 127,
        LT = 128,
        LU = 129,
        LV = 130,
        LY = 131,
        MA = 132,
        MC = 133,
        MD = 134,
        MG = 135,
        MH = 136,
        MK = 137,
        ML = 138,
        MM = 139,
        MN = 140,
        MO = 141,
        MP = 142,
        MQ = 143,
        MR = 144,
        MS = 145,
        MT = 146,
        MU = 147,
        MV = 148,
        MW = 149,
        MX = 150,
        MY = 151,
        MZ = 152,
        NA = 153,
        NC = 154,
        NE = 155,
        NF = 156,
        NG = 157,
        NI = 158,
        NL = 159,
        NO = 160,
        NP = 161,
        NR = 162,
        NU = 163,
        NZ = 164,
        OM = 165,
        PA = 166,
        PE = 167,
        PF = 168,
        PG = 169,
        PH = 170,
        PK = 171,
        PL = 172,
        PM = 173,
        PN = 174,
        PR = 175,
        PS = 176,
        PT = 177,
        PW = 178,
        PY = 179,
        QA = 180,
        RE = 181,
        RO = 182,
        RS = 183,
        RU = 184,
        RW = 185,
        SA = 186,
        SB = 187,
        SC = 188,
        SD = 189,
        SE = 190,
        SG = 191,
        SH = 192,
        SI = 193,
        SJ = 194,
        SK = 195,
        SL = 196,
        SM = 197,
        SN = 198,
        SO = 199,
        SR = 200,
        ST = 201,
        SV = 202,
        SY = 203,
        SZ = 204,
        TC = 205,
        TD = 206,
        TF = 207,
        TG = 208,
        TH = 209,
        TJ = 210,
        TK = 211,
        TL = 212,
        TM = 213,
        TN = 214,
        TO = 215,
        TR = 216,
        TT = 217,
        TV = 218,
        TW = 219,
        TZ = 220,
        UA = 221,
        UG = 222,
        UM = 223,
        US = 224,
        UY = 225,
        UZ = 226,
        VA = 227,
        VC = 228,
        VE = 229,
        VG = 230,
        VI = 231,
        VN = 232,
        VU = 233,
        WF = 234,
        WS = 235,
        YE = 236,
        YT = 237,
        ZA = 238,
        ZM = 239,
        ZW = 240,
    }
}
namespace TorvoZo.Oss.Common {
    /// <summary>
    /// None is 0 and is the default, and IAgeLimits.Matches takes a GenderType, so an
    /// implementation must accept None.
    /// </summary>
    [global::System.Serializable]
    public enum GenderType : int {
        None = 0,
        Male = 1,
        Female = 2,
    }
}
namespace TorvoZo.Oss.Common {
    public interface INamedObject {
        string Name { get; set; }
    }
}
namespace TorvoZo.Oss.Common {
    /// <summary>
    /// Undefined is -1, so default(LanguageCode) is Aa rather than Undefined. A field that is never
    /// set therefore reads as a real language.
    /// </summary>
    public enum LanguageCode : int {
        Undefined = -1,
        Aa = 0,
        Ab = 1,
        Af = 2,
        Af_ZA = 3,
        Am = 4,
        Ar = 5,
        Ar_AE = 6,
        Ar_BH = 7,
        Ar_DZ = 8,
        Ar_EG = 9,
        Ar_IQ = 10,
        Ar_JO = 11,
        Ar_KW = 12,
        Ar_LB = 13,
        Ar_LY = 14,
        Ar_MA = 15,
        Ar_OM = 16,
        Ar_QA = 17,
        Ar_SA = 18,
        Ar_SD = 19,
        Ar_SY = 20,
        Ar_TN = 21,
        Ar_YE = 22,
        As = 23,
        Ay = 24,
        Az = 25,
        Az_AZ_Cyrl = 26,
        Az_AZ_Latn = 27,
        Ba = 28,
        Be = 29,
        Be_BY = 30,
        Bg = 31,
        Bg_BG = 32,
        Bh = 33,
        Bi = 34,
        Bn = 35,
        Bo = 36,
        Br = 37,
        Ca = 38,
        Ca_ES = 39,
        Co = 40,
        Cs = 41,
        Cs_CZ = 42,
        Cy = 43,
        Da = 44,
        Da_DK = 45,
        De = 46,
        De_AT = 47,
        De_CH = 48,
        De_DE = 49,
        De_LI = 50,
        De_LU = 51,
        Dz = 52,
        El = 53,
        El_CY = 54,
        El_GR = 55,
        En = 56,
        En_AU = 57,
        En_BZ = 58,
        En_CA = 59,
        En_CB = 60,
        En_GB = 61,
        En_IE = 62,
        En_IN = 63,
        En_JM = 64,
        En_MT = 65,
        En_NZ = 66,
        En_PH = 67,
        En_SG = 68,
        En_TT = 69,
        En_US = 70,
        En_ZA = 71,
        En_ZW = 72,
        Eo = 73,
        Es = 74,
        Es_AR = 75,
        Es_BO = 76,
        Es_CL = 77,
        Es_CO = 78,
        Es_CR = 79,
        Es_DO = 80,
        Es_EC = 81,
        Es_ES = 82,
        Es_GT = 83,
        Es_HN = 84,
        Es_MX = 85,
        Es_NI = 86,
        Es_PA = 87,
        Es_PE = 88,
        Es_PR = 89,
        Es_PY = 90,
        Es_SV = 91,
        Es_US = 92,
        Es_UY = 93,
        Es_VE = 94,
        Et = 95,
        Et_EE = 96,
        Eu = 97,
        Eu_ES = 98,
        Fa = 99,
        Fa_IR = 100,
        Fi = 101,
        Fi_FI = 102,
        Fj = 103,
        Fo = 104,
        Fo_FO = 105,
        Fr = 106,
        Fr_BE = 107,
        Fr_CA = 108,
        Fr_CH = 109,
        Fr_FR = 110,
        Fr_LU = 111,
        Fr_MC = 112,
        Fy = 113,
        Ga = 114,
        Ga_IE = 115,
        Gd = 116,
        Gl = 117,
        Gl_ES = 118,
        Gn = 119,
        Gu = 120,
        Gu_IN = 121,
        Ha = 122,
        He = 123,
        He_IL = 124,
        Hi = 125,
        Hi_IN = 126,
        Hr = 127,
        Hr_HR = 128,
        Hu = 129,
        Hu_HU = 130,
        Hy = 131,
        Hy_AM = 132,
        Ia = 133,
        Id = 134,
        Id_ID = 135,
        Ie = 136,
        Ik = 137,
        In = 138,
        In_ID = 139,
        Is = 140,
        Is_IS = 141,
        It = 142,
        It_CH = 143,
        It_IT = 144,
        Iw = 145,
        Iw_TL = 146,
        Ja = 147,
        Ja_JP = 148,
        Ji = 149,
        Jw = 150,
        Ka = 151,
        Ka_GE = 152,
        Kk = 153,
        Kk_KZ = 154,
        Kl = 155,
        Km = 156,
        Kn = 157,
        Kn_IN = 158,
        Ko = 159,
        Ko_KR = 160,
        Ks = 161,
        Ku = 162,
        Ky = 163,
        Ky_KG = 164,
        La = 165,
        Ln = 166,
        Lo = 167,
        Lt = 168,
        Lt_LT = 169,
        Lv = 170,
        Lv_LV = 171,
        Mg = 172,
        Mi = 173,
        Mk = 174,
        Mk_MK = 175,
        Ml = 176,
        Mn = 177,
        Mn_MN = 178,
        Mo = 179,
        Mr = 180,
        Mr_IN = 181,
        Ms = 182,
        Ms_BN = 183,
        Ms_MY = 184,
        Mt = 185,
        Mt_MT = 186,
        My = 187,
        Na = 188,
        Ne = 189,
        Nl = 190,
        Nl_BE = 191,
        Nl_NL = 192,
        No = 193,
        No_NO = 194,
        Oc = 195,
        Om = 196,
        Or = 197,
        Pa = 198,
        Pa_IN = 199,
        Pl = 200,
        Pl_PL = 201,
        Ps = 202,
        Pt = 203,
        Pt_BR = 204,
        Pt_PT = 205,
        Qu = 206,
        Rm = 207,
        Rn = 208,
        Ro = 209,
        Ro_RO = 210,
        Ru = 211,
        Ru_RU = 212,
        Rw = 213,
        Sa = 214,
        Sa_IN = 215,
        Sd = 216,
        Sg = 217,
        Sh = 218,
        Si = 219,
        Sk = 220,
        Sk_SK = 221,
        Sl = 222,
        Sl_SI = 223,
        Sm = 224,
        Sn = 225,
        So = 226,
        Sq = 227,
        Sq_AL = 228,
        Sr = 229,
        Sr_BA = 230,
        Sr_CS = 231,
        Sr_ME = 232,
        Sr_RS = 233,
        Sr_SP_Cyrl = 234,
        Sr_SP_Latn = 235,
        Ss = 236,
        St = 237,
        Su = 238,
        Sv = 239,
        Sv_FI = 240,
        Sv_SE = 241,
        Sw = 242,
        Sw_KE = 243,
        Ta = 244,
        Ta_IN = 245,
        Te = 246,
        Te_IN = 247,
        Tg = 248,
        Th = 249,
        Th_TH = 250,
        Ti = 251,
        Tk = 252,
        Tl = 253,
        Tn = 254,
        To = 255,
        Tr = 256,
        Tr_TR = 257,
        Ts = 258,
        Tt = 259,
        Tt_RU = 260,
        Tw = 261,
        Uk = 262,
        Uk_UA = 263,
        Ur = 264,
        Ur_PK = 265,
        Uz = 266,
        Uz_UZ_Cyrl = 267,
        Uz_UZ_Latn = 268,
        Vi = 269,
        Vi_VN = 270,
        Vo = 271,
        Wo = 272,
        Xh = 273,
        Yo = 274,
        Zh = 275,
        Zh_CHS = 276,
        Zh_CHT = 277,
        Zh_CN = 278,
        Zh_HK = 279,
        Zh_MO = 280,
        Zh_SG = 281,
        Zh_TW = 282,
        Zu = 283,
    }
}
#if OSS_COMMON_031_ENUMS // built from TorvoZo.Oss/src/Common (newer copy)
namespace TorvoZo.Oss.Common {
    /// <summary>
    /// Valid is 0, so a default value reads as Valid rather than as an unknown state.
    /// </summary>
    public enum LifeCycleState : int {
        Valid = 0,
        Expired = 1,
        Blocked = 2,
        Deleted = 3,
    }
}
#endif
namespace TorvoZo.Oss.Common {
    /// <summary>
    /// None is 0 and is the default.
    /// </summary>
    public enum PhotoType : int {
        None = 0,
        Jpeg = 1,
        Bitmap = 2,
    }
}
namespace TorvoZo.Oss.Common {
    /// <summary>
    /// The last six machine names before Other also appear in ApmType with other numbers, so
    /// casting between the two enums picks the wrong member.
    /// </summary>
    [global::System.Serializable]
    public enum PointOfSaleType : int {
        AnyCashDesk = 0,
        AnyWebshop = 1,
        APS = 2,
        EasyCash = 3,
        ManualCash = 4,
        MAXXO = 5,
        OPOS = 6,
        VSM = 7,
        PPU = 8,
        Iskipass = 9,
        VWS = 10,
        ColumnGate = 11,
        PowerGate = 12,
        LiteGate = 13,
        PowerCash = 14,
        CreditCash = 15,
        EasyTicketWallmount = 16,
        EasyTicketReload = 17,
        SmartCash = 18,
        Other = 19,
    }
}
#if OSS_COMMON_031_ENUMS // built from TorvoZo.Oss/src/Common (newer copy)
namespace TorvoZo.Oss.Common.Apm {
    /// <summary>
    /// These numbers do not match PointOfSaleType for the same names: EasyCash is 0 here and 3
    /// there, and PowerCash is 1 here and 14 there. Convert between the two enums by name, never by
    /// casting the number.
    /// </summary>
    [global::System.Serializable]
    public enum ApmType : int {
        EasyCash = 0,
        PowerCash = 1,
        CreditCash = 2,
        EasyTicketWallmount = 3,
        EasyTicketReload = 4,
        SmartCash = 5,
    }
}
#endif
#if OSS_COMMON_031_ENUMS // built from TorvoZo.Oss/src/Common (newer copy)
namespace TorvoZo.Oss.Common.Apm {
    /// <summary>
    /// Numbers run without gaps from 0 to 59, in blocks per machine family and hardware. The
    /// machine name at the start of each member ties it to one ApmType, but nothing in the enum
    /// enforces that pairing.
    /// </summary>
    [global::System.Serializable]
    public enum CashContainerCode : int {
        EasyCash_BillToBill_Cassette1 = 0,
        EasyCash_BillToBill_Cassette2 = 1,
        EasyCash_BillToBill_Cassette3 = 2,
        EasyCash_BillToBill_BanknoteCashbox = 3,
        EasyCash_Hopper1 = 4,
        EasyCash_Hopper2 = 5,
        EasyCash_Hopper3 = 6,
        EasyCash_Hopper4 = 7,
        EasyCash_Hopper5 = 8,
        EasyCash_Hopper6 = 9,
        EasyCash_CoinCashbox = 10,
        EasyCash_BanknoteValidator_MeiBanknoteCashbox = 11,
        PowerCash_Hopper1 = 12,
        PowerCash_Hopper2 = 13,
        PowerCash_Hopper3 = 14,
        PowerCash_Hopper4 = 15,
        PowerCash_CoinCashbox = 16,
        PowerCash_FujitsuDispenser_Cassette1 = 17,
        PowerCash_FujitsuDispenser_Cassette2 = 18,
        PowerCash_FujitsuDispenser_Cassette3 = 19,
        PowerCash_FujitsuDispenser_RejectBox = 20,
        PowerCash_BillToBill_Cassette1 = 21,
        PowerCash_BillToBill_Cassette2 = 22,
        PowerCash_BillToBill_Cassette3 = 23,
        PowerCash_BillToBill_BanknoteCashbox = 24,
        PowerCash_BanknoteValidator_MeiBanknoteCashbox = 25,
        PowerCash_BanknoteValidator_BnaBanknoteCashbox = 26,
        /// <summary>
        /// SmartCash has an extended block (27 to 34) and a standard block (53 to 59) with the same
        /// kinds of container. Code that handles every SmartCash hopper or coin cashbox must cover
        /// both ranges.
        /// </summary>
        SmartCash_extended_Hopper1 = 27,
        SmartCash_extended_Hopper2 = 28,
        SmartCash_extended_Hopper3 = 29,
        SmartCash_extended_Hopper4 = 30,
        SmartCash_extended_Hopper5 = 31,
        SmartCash_extended_PayoutHopper1 = 32,
        SmartCash_extended_PayoutHopper2 = 33,
        SmartCash_extended_CoinCashbox = 34,
        SmartCash_BanknoteValidator_Bna6_BanknoteCashbox = 35,
        SmartCash_BanknoteValidator_MeiScn83_BanknoteCashbox = 36,
        SmartCash_BanknoteValidator_JcmIpro_BanknoteCashbox = 37,
        SmartCash_Recycler_Bnr_BanknoteCashbox = 38,
        SmartCash_Recycler_Bnr_Cassette1 = 39,
        SmartCash_Recycler_Bnr_Cassette2 = 40,
        SmartCash_Recycler_Bnr_Cassette3 = 41,
        SmartCash_Recycler_Bnr_Cassette4 = 42,
        SmartCash_Recycler_Scr_BanknoteCashbox = 43,
        SmartCash_Recycler_Scr_Cassette1 = 44,
        SmartCash_Recycler_Scr_Cassette2 = 45,
        SmartCash_Recycler_JcmIproRc_BanknoteCashbox = 46,
        SmartCash_Recycler_JcmIproRc_Cassette1 = 47,
        SmartCash_Recycler_JcmIproRc_Cassette2 = 48,
        SmartCash_Fujitsu_Dispenser_Cassette1 = 49,
        SmartCash_Fujitsu_Dispenser_Cassette2 = 50,
        SmartCash_Fujitsu_Dispenser_Cassette3 = 51,
        SmartCash_Fujitsu_Dispenser_RejectBox = 52,
        SmartCash_standard_Hopper1 = 53,
        SmartCash_standard_Hopper2 = 54,
        SmartCash_standard_Hopper3 = 55,
        SmartCash_standard_Hopper4 = 56,
        SmartCash_standard_PayoutHopper1 = 57,
        SmartCash_standard_PayoutHopper2 = 58,
        SmartCash_standard_CoinCashbox = 59,
    }
}
#endif
namespace TorvoZo.Oss.Common.Attributes {
    /// <summary>
    /// None is 0 and is the default; each other member names the one bound that failed.
    /// </summary>
    public enum AgeLimitsMismatchReasons : int {
        None = 0,
        OlderThan = 1,
        YoungerThan = 2,
        BornBefore = 3,
        BornAfter = 4,
    }
}
namespace TorvoZo.Oss.Common.Attributes {
    public interface IAgeLimits {
        AgeLimitsMatchResult Matches(GenderType genderType, Date birthDay, Date dueDay);
    }
}
namespace TorvoZo.Oss.Common.Attributes {
    /// <summary>
    /// T only has to implement the non-generic IComparable, so implementations can rely on nothing
    /// more than CompareTo(object).
    /// </summary>
    public interface IRange<T> where T : System.IComparable {
        bool Contains(T value);
        bool IsRestricted(IRange<T> range);
        string[] GetDisplayRange();
        global::System.Collections.Generic.IList<LocalizedText>[] GetLocalizedDisplayRange();
        RangeType RangeType { get; }
    }
}
namespace TorvoZo.Oss.Common.Attributes {
    /// <summary>
    /// This is the kind that IRange.RangeType reports, telling callers how Contains decides
    /// membership.
    /// </summary>
    public enum RangeType : int {
        Interval = 0,
        Enumeration = 1,
        RegularExpression = 2,
    }
}
namespace TorvoZo.Oss.Common.Attributes {
    /// <summary>
    /// All is Printing | Coding (0x1 | 0x2 = 0x3). None is 0, so HasFlag(None) is true for every
    /// value; test a usage with HasFlag(Printing) or a bitwise and. A new usage needs the next free
    /// bit (0x4), and All would then no longer cover every usage unless it is widened too.
    /// </summary>
    [global::System.Flags]
    public enum VariableUsage : int {
        None = 0x0,
        Printing = 0x1,
        Coding = 0x2,
        All = 0x3,
    }
}
namespace TorvoZo.Oss.Common.Barcodes {
    public enum AlignmentPositions : int {
        CENTER = 0,
        LEFT = 1,
        RIGHT = 2,
    }
}
namespace TorvoZo.Oss.Common.Barcodes {
    /// <summary>
    /// This interface is internal, so only types in this assembly can implement it.
    /// </summary>
    internal interface IBarcode {
        string Encoded_Value { get; }
        string RawData { get; }
        global::System.Collections.Generic.List<string> Errors { get; }
    }
}
namespace TorvoZo.Oss.Common.Barcodes {
    public enum LabelPositions : int {
        TOPLEFT = 0,
        TOPCENTER = 1,
        TOPRIGHT = 2,
        BOTTOMLEFT = 3,
        BOTTOMCENTER = 4,
        BOTTOMRIGHT = 5,
    }
}
namespace TorvoZo.Oss.Common.Barcodes {
    /// <summary>
    /// UNSPECIFIED is 5, not 0, so default(SaveTypes) is JPG.
    /// </summary>
    public enum SaveTypes : int {
        JPG = 0,
        BMP = 1,
        PNG = 2,
        GIF = 3,
        TIFF = 4,
        UNSPECIFIED = 5,
    }
}
namespace TorvoZo.Oss.Common.Identifications {
    /// <summary>
    /// Unknown is 0 and is the default.
    /// </summary>
    public enum BarcodeSymbology : int {
        Unknown = 0,
        Standard_2Of5 = 1,
        Interleaved_2Of5 = 2,
        EAN = 3,
        UPC = 4,
        Code_39 = 5,
        Code_93 = 6,
        Code_128 = 7,
        DataMatrix_2D = 8,
        MSI = 9,
        QR_Code = 10,
    }
}
namespace TorvoZo.Oss.Common.Identifications {
    /// <summary>
    /// Several names here share one number. Each obsolete name is an alias of the current member
    /// with the same value, so the two compare equal and a switch cannot list both. Enum.ToString
    /// or Enum.GetName may return either name for that number, and Enum.Parse still accepts the
    /// obsolete names.
    /// </summary>
    public enum ChipId : int {
        /// <summary>
        /// Magnetic is 0, so an unassigned ChipId field reads as Magnetic rather than as no chip at
        /// all.
        /// </summary>
        Magnetic = 0,
        TorvozoFlexspace = 1,
        [global::System.Obsolete("do not use any more!")]
        KeycardE5535RW = 1,
        Iso15693TexasInstrumentsCompatibleTicket = 2,
        Iso15693InfineonCompatibleTicket = 3,
        Iso14443AMifare = 4,
        Iso14443B = 5,
        HIDiClass = 6,
        Felica = 7,
        KeycardV4050 = 8,
        /// <summary>
        /// RFU_ and Reserved_ members keep their numbers taken. A new chip type should get a number
        /// after the last member, not one of these, because most of them already share their value
        /// with an obsolete name.
        /// </summary>
        RFU_9 = 9,
        RFU_10 = 10,
        [global::System.Obsolete("do not use any more!")]
        LaksV4050 = 10,
        SwatchV4050 = 11,
        Barcode = 12,
        Iso15693 = 13,
        [global::System.Obsolete("do not use any more!")]
        GemC210 = 13,
        RFU_14 = 14,
        [global::System.Obsolete("do not use any more!")]
        GemC240 = 14,
        Innovatron43B = 15,
        [global::System.Obsolete("do not use any more!")]
        GemC285 = 15,
        RFU_16 = 16,
        [global::System.Obsolete("do not use any more!")]
        GemC235 = 16,
        Reserved_17 = 17,
        [global::System.Obsolete("do not use any more!")]
        Mifare = 17,
        Legic = 18,
        NFC = 19,
        [global::System.Obsolete("do not use any more!")]
        Icode = 19,
        RFU_20 = 20,
        [global::System.Obsolete("do not use any more!")]
        Iso15693InfineonUniversal = 20,
        SharedChip = 21,
        Reserved_22 = 22,
        [global::System.Obsolete("do not use any more!")]
        TagMasterRW = 22,
        Reserved_23 = 23,
        [global::System.Obsolete("do not use any more!")]
        TagMasterRO = 23,
        RFU_24 = 24,
        [global::System.Obsolete("do not use any more!")]
        Iso15693TexasInstrumentsEconomy = 24,
        Iso15693InfineonEconomy = 25,
        Iso15693DualEconomy = 26,
        RFU_27 = 27,
        [global::System.Obsolete("do not use any more!")]
        BlueToothSerialNumber = 27,
        RFU_28 = 28,
        [global::System.Obsolete("do not use any more!")]
        BlueTooth = 28,
        Iso15693DualUniversal = 29,
        Iso15693DualPremium = 30,
        RFU_31 = 31,
        [global::System.Obsolete("do not use any more!")]
        Iso15693TexasInstrumentsUniversal = 31,
        Barcode2D = 32,
        RFU_33 = 33,
        /// <summary>
        /// No chip id: a number none of the members above stands for.
        /// </summary>
        NCIP = -1,
    }
}
namespace TorvoZo.Oss.Common.Identifications {
    /// <summary>
    /// Generic is 0 and is the default.
    /// </summary>
    public enum Iso14443AMifareType : int {
        Generic = 0,
        MifareUltralight = 1,
        MifareClassic1k = 2,
        MifareClassic4k = 3,
        MifarePlus = 4,
        MifareDESFire = 5,
        InfineonMYDProximity = 6,
        GenericTCL = 7,
    }
}
namespace TorvoZo.Oss.Common.Identifications {
    /// <summary>
    /// Unknown is 0 and is the default.
    /// </summary>
    public enum MagnetRecordingType : int {
        Unknown = 0,
        Iso = 1,
        Schlumberger = 2,
        SD450 = 3,
        SD440 = 4,
        EtrackString = 5,
        // The Co460 coder's US driving licence and Federal ADP tracks, under both of the names
        // its device service uses.
        DrivingLicense = 6,
        FederalADP = 7,
        US_DRIVING_LICENSE = DrivingLicense,
        FEDERAL_ADP = FederalADP,
    }
}
namespace TorvoZo.Oss.Common.QRCode.Data {
    public interface QRCodeImage {
        int Width { get; }
        int Height { get; }
        int getPixel(int x, int y);
    }
}
namespace TorvoZo.Oss.Common.QRCode.Util {
    public interface DebugCanvas {
        void println(string str);
        void drawPoint(TorvoZo.Oss.Common.QRCode.Geom.Point point, int color);
        void drawCross(TorvoZo.Oss.Common.QRCode.Geom.Point point, int color);
        void drawPoints(TorvoZo.Oss.Common.QRCode.Geom.Point[] points, int color);
        void drawLine(TorvoZo.Oss.Common.QRCode.Geom.Line line, int color);
        void drawLines(TorvoZo.Oss.Common.QRCode.Geom.Line[] lines, int color);
        void drawPolygon(TorvoZo.Oss.Common.QRCode.Geom.Point[] points, int color);
        void drawMatrix(bool[][] matrix);
    }
}
namespace TorvoZo.Oss.Common.Ticketing {
    /// <summary>
    /// The number and date getters return Nullable, so an attribute with no value comes back as
    /// null instead of 0 or a minimum date. The string getter can return null for the same case.
    /// </summary>
    public interface ICodingMaskDataProvider {
        global::System.Nullable<int> GetIntegerValue(string attributeName);
        global::System.Nullable<float> GetFloatValue(string attributeName);
        global::System.Nullable<Date> GetDateValue(string attributeName);
        TorvoZo.Oss.Common.Time.Time GetTimeValue(string attributeName);
        global::System.Nullable<global::System.DateTime> GetDateTimeValue(string attributeName);
        string GetStringValue(string attributeName);
    }
}
namespace TorvoZo.Oss.Common.Ticketing {
    /// <summary>
    /// Text comes from a fixed placeholder, an attribute name or fixed text. Every call carries the
    /// PrintMaskUsage, so the same mask item can yield different output for, say, a receipt and a
    /// refund.
    /// </summary>
    public interface IPrintMaskDataProvider {
        string GetTextData(PrintItemTextPlaceHolders placeHolder, global::System.Nullable<PrintItemCondition> condition, string format, PrintMaskUsage usage);
        string GetTextData(string attributeName, global::System.Nullable<PrintItemCondition> condition, string format, PrintMaskUsage usage);
        string GetFixText(string fixText, global::System.Nullable<PrintItemCondition> condition, PrintMaskUsage usage);
        global::System.Drawing.Bitmap GetBitmapData(PrintItemBitmapPlaceHolders placeHolder, PrintMaskUsage usage);
    }
}
namespace TorvoZo.Oss.Common.Ticketing {
    [global::System.Serializable]
    public enum PrintItemBitmapPlaceHolders : int {
        Undefined = 0,
        B2BImage = 1,
        B2CImage = 2,
        ContactImageBitmap = 3,
    }
}
namespace TorvoZo.Oss.Common.Ticketing {
    /// <summary>
    /// Dplus1 is 0, so an unset condition reads as Dplus1. This is why IPrintMaskDataProvider takes
    /// the condition as Nullable: null is the only way to pass no condition, since every number
    /// here is a real one.
    /// </summary>
    [global::System.Serializable]
    public enum PrintItemCondition : int {
        Dplus1 = 0,
        Predating = 1,
        Depot = 2,
        NonDepot = 3,
        TicketValidatedToday = 4,
        TicketValidatedTomorrow = 5,
    }
}
namespace TorvoZo.Oss.Common.Ticketing {
    /// <summary>
    /// Numbers run without gaps from 0 to 126. Append new placeholders at the end so existing
    /// numbers keep their meaning wherever they were saved.
    /// </summary>
    [global::System.Serializable]
    public enum PrintItemTextPlaceHolders : int {
        ProductName = 0,
        PackageName = 1,
        ProductTaxRate = 2,
        ProductCategory = 3,
        ValidityCategory = 4,
        OrderItemPriceAmountGross = 5,
        OrderItemPriceAmountNet = 6,
        OrderItemPriceAmountTax = 7,
        OrderItemPricePercentageTax = 8,
        OrderItemUnitPriceAmountGross = 9,
        OrderItemUnitPriceAmountNet = 10,
        OrderItemUnitPriceAmountTax = 11,
        OrderItemUnitPricePercentageTax = 12,
        OrderDate = 13,
        OrderLineDiscount = 14,
        OrderConsumerCategory = 15,
        OrderPriceCategory = 16,
        OrderTransactionNumber = 17,
        OrderTotalPriceAmountGross = 18,
        OrderTotalPriceAmountNet = 19,
        OrderTotalPriceAmountTax = 20,
        OrderTotalPricePercentageTax = 21,
        PaymentType = 22,
        CurrencyCode = 23,
        CurrencySymbol = 24,
        CashierNumber = 25,
        CashierName = 26,
        CashDeskNumber = 27,
        CashDeskName = 28,
        TicketSellerName = 29,
        B2BIdentifier = 30,
        B2BSalutation = 31,
        B2BName = 32,
        B2BAdditionalName = 33,
        B2BAbbreviation = 34,
        B2BAddress1stLine = 35,
        B2BAddress2ndLine = 36,
        B2BAddress3rdLine = 37,
        B2BAddress4thLine = 38,
        B2BCity = 39,
        B2BZipCode = 40,
        B2BCountryCode = 41,
        B2BRegionName = 42,
        B2BUid = 43,
        B2CIdentifier = 44,
        B2CSalutation = 45,
        B2CTitle = 46,
        B2CFirstName = 47,
        B2CAdditionalFirstName = 48,
        B2CLastName = 49,
        B2CAdditionalLastName = 50,
        B2CMiddleName = 51,
        B2CAbbreviation = 52,
        B2CGender = 53,
        B2CBirthDate = 54,
        B2CNationality = 55,
        B2CAddress1stLine = 56,
        B2CAddress2ndLine = 57,
        B2CAddress3rdLine = 58,
        B2CAddress4thLine = 59,
        B2CCity = 60,
        B2CZipCode = 61,
        B2CCountryCode = 62,
        B2CRegionName = 63,
        PermissionSerialNumber = 64,
        PermissionLocation = 65,
        PermissionValidFrom = 66,
        PermissionValidTo = 67,
        PermissionExpiryDate = 68,
        PermissionIssueTime = 69,
        DataCarrierSerialNumber = 70,
        DataCarrierChipId = 71,
        DataCarrierLuhnNumber = 72,
        DataCarrierNumber = 73,
        Barcode = 74,
        UserDefinedText = 75,
        ForeignCurrency1 = 76,
        ForeignCurrency2 = 77,
        ExpiryYearMinus1 = 78,
        UnitPriceTaxAmount = 79,
        CashDeskCardText = 80,
        OrderItemUnitPriceReplacement = 81,
        TicketProductionSerialNumber = 82,
        CreditNoteAmount = 83,
        PIN = 84,
        ArticleGroupName = 85,
        ArticleGroupPrice = 86,
        PaymentBarcode = 87,
        Identification = 88,
        ValidatedPriceAmountGross = 89,
        ValidatedPriceAmountNet = 90,
        ValidatedTaxRate = 91,
        ValidatedTaxAmount = 92,
        AdditionalProductsPrice = 93,
        AdditionalProductsPriceInForeignCurrency1 = 94,
        AdditionalProductsPriceInForeignCurrency2 = 95,
        AdditionalProductsVat = 96,
        AdditionalProductsVatPercentage = 97,
        AdditionalProductsVatShortName = 98,
        AmountMoneyBackPrice = 99,
        ArticleGroup1ProductPrice = 100,
        ArticleGroup2ProductPrice = 101,
        ArticleGroupPricesPrice = 102,
        ArticleGroupProducts = 103,
        FiscalizationTransactionNumber = 104,
        IdentificationChecksumString = 105,
        IdentificationChipId = 106,
        IdentificationChipId2SerialNumber = 107,
        IdentificationChipId2SerialNumber2ChecksumString = 108,
        IdentificationETicketDataElectronicTicketProductRecipientEmailTo = 109,
        IdentificationSerialNumberChecksumString = 110,
        NoText = 111,
        OrderConfirmationNumber = 112,
        OrderPaymentTransactionCode = 113,
        PermissionActiveTo = 114,
        PermissionActiveToPreviousYear = 115,
        ProductVatAmount = 116,
        ProductVatShortName = 117,
        ProductionDate = 118,
        SalesChannelId = 119,
        SalesChannelName = 120,
        SalesChannelShortName = 121,
        UserName = 122,
        ValidatedOrderPriceVatShortName = 123,
        VatAmount = 124,
        ISSUE_ORDER_BARCODE = 125,
        InfoPageUrl = 126,
    }
}
namespace TorvoZo.Oss.Common.Ticketing {
    /// <summary>
    /// Undefined is -1, so default(PrintMaskUsage) is Default, not Undefined. Number 1 has no name:
    /// casting 1 gives a value for which Enum.IsDefined returns false.
    /// </summary>
    [global::System.Serializable]
    public enum PrintMaskUsage : int {
        Undefined = -1,
        Default = 0,
        Renewal = 2,
        Cancelation = 3,
        Update = 4,
        Receipt = 5,
        CreditNote = 6,
        CancelCreditNote = 7,
        SubsPayment = 8,
        Refund = 9,
        AddOn = 10,
        PrintCtrlTestCard = 11,
        OptionalTestCard = 12,
        Graphics = 13,
        ReceiptRepeated = 14,
        PaymentConfirmation = 15,
    }
}
namespace TorvoZo.Oss.Common.Ticketing {
    /// <summary>
    /// TopLeft is 0 and is the default.
    /// </summary>
    [global::System.Serializable]
    public enum RotationMode : int {
        TopLeft = 0,
        Centered = 1,
    }
}
namespace TorvoZo.Oss.Common.Ticketing {
    /// <summary>
    /// Undefined is 0 and is the default. Value 3 has two names, see Magnet below.
    /// </summary>
    [global::System.Serializable]
    public enum TicketMediaType : int {
        Undefined = 0,
        Barcode = 1,
        Keycard = 2,
        Magnetic = 3,
        /// <summary>
        /// Magnet has the same value as Magnetic, so comparisons and stored numbers are the same
        /// whichever name is used. Only the compiler warning differs.
        /// </summary>
        [global::System.Obsolete("use value 'Magnetic' instead!")]
        Magnet = 3,
        Swatch = 4,
        Bon = 5,
        Keyticket = 6,
        SwatchIdCard = 7,
        Receipt = 8,
        ClubNO = 9,
        RFID = 10,
        RFID_Barcode = 11,
        RFID_BarcodeBox = 12,
        SkiPass = 13,
        Turnstile = 14,
        SK1Primer = 15,
        SK1Chip = 16,
        SK1ExChipType = 17,
        OpenPrepaid = 18,
        Chip125kHz = 19,
        Mifare = 20,
        ThermalHardTicket = 21,
        Printable = 22,
        Contactless = 23,
        E_Ticket = 24,
        ExternalElement = 25,
        Card = 26,
    }
}
