namespace TorvoZo.Oss.OrderServices.Proxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public enum SalesStatusEnum {
        
        Reserved,
        
        Booked,
        
        BookedAndTransferred,
        
        BookedAndRejected,
        
        Canceled,
        
        CanceledAndTransferred,
        
        CanceledAndRejected,
        
        Pending,
        
        Corrected,
        
        NoStatus,
        
        NotPaid,
        
        Paid,
        
        Refunded,
        
        RefundedAndTransferred,
        
        RefundedAndRejected,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public enum PermissionStatusEnum {
        
        Issued,
        
        Delivered,
        
        Produced,
        
        Present,
        
        Consumed,
        
        Blocked,
        
        Renewed,
        
        Expired,
        
        Revoked,
        
        NoStatus,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public enum IdentificationStatusEnum {
        
        Original,
        
        Replaced,
        
        Recycled,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public enum IdentificationReplacementStatus {
        
        Changed,
        
        Replaced,
        
        ReplacedAndTransferred,
        
        ReplacedAndRejected,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public enum DeliveryModeEnum {
        
        NotSpecified,
        
        Mail,
        
        Pickup,
        
        NotPaid,
        
        Other,
        
        COUPON,
        
        INTERNET,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public enum OrderTypeEnum {
        
        PRODUCT_ORDER,
        
        RESERVED_ORDER,
        
        CANCELATION,
        
        MANUAL_CANCELATION,
        
        CORRECTION,
        
        REFUND,
        
        EXTENSION,
        
        PROLONGATION,
        
        TOPUP,
        
        CONSUMPTION_ITEM,
        
        IDENTIFICATION_REPLACEMENT,
        
        TICKET_PRODUCTION,
        
        TICKET_RESERVATION,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public enum PermissionTypeEnum {
        
        NEW,
        
        UPDATE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public enum OrderElementTypeEnum {
        
        OrderItem,
        
        PackageOrderItem,
        
        TicketOrderItem,
        
        TicketItem,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum ValueUnitEnum {
        
        Day,
        
        Hour,
        
        Minute,
        
        Week,
        
        Month,
        
        Year,
        
        Season,
        
        Usage,
        
        Point,
        
        ValuePoint,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum LifeCycleStateEnum {
        
        Valid,
        
        Expired,
        
        Blocked,
        
        Deleted,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum CountryCodeEnum {
        
        AD,
        
        AE,
        
        AF,
        
        AG,
        
        AI,
        
        AL,
        
        AM,
        
        AN,
        
        AO,
        
        AQ,
        
        AR,
        
        AS,
        
        AT,
        
        AU,
        
        AW,
        
        AX,
        
        AZ,
        
        BA,
        
        BB,
        
        BD,
        
        BE,
        
        BF,
        
        BG,
        
        BH,
        
        BI,
        
        BJ,
        
        BM,
        
        BN,
        
        BO,
        
        BR,
        
        BS,
        
        BT,
        
        BV,
        
        BW,
        
        BY,
        
        BZ,
        
        CA,
        
        CC,
        
        CD,
        
        CF,
        
        CG,
        
        CH,
        
        CI,
        
        CK,
        
        CL,
        
        CM,
        
        CN,
        
        CO,
        
        CR,
        
        CU,
        
        CV,
        
        CX,
        
        CY,
        
        CZ,
        
        DE,
        
        DJ,
        
        DK,
        
        DM,
        
        DO,
        
        DZ,
        
        EC,
        
        EE,
        
        EG,
        
        EH,
        
        ER,
        
        ES,
        
        ET,
        
        FI,
        
        FJ,
        
        FK,
        
        FM,
        
        FO,
        
        FR,
        
        GA,
        
        GB,
        
        GD,
        
        GE,
        
        GF,
        
        GH,
        
        GI,
        
        GL,
        
        GM,
        
        GN,
        
        GP,
        
        GQ,
        
        GR,
        
        GS,
        
        GT,
        
        GU,
        
        GW,
        
        GY,
        
        HK,
        
        HM,
        
        HN,
        
        HR,
        
        HT,
        
        HU,
        
        ID,
        
        IE,
        
        IL,
        
        IN,
        
        IO,
        
        IQ,
        
        IR,
        
        IS,
        
        IT,
        
        JM,
        
        JO,
        
        JP,
        
        KE,
        
        KG,
        
        KH,
        
        KI,
        
        KM,
        
        KN,
        
        KP,
        
        KR,
        
        KW,
        
        KY,
        
        KZ,
        
        LA,
        
        LB,
        
        LC,
        
        LI,
        
        LK,
        
        LR,
        
        LS,
        
        LT,
        
        LU,
        
        LV,
        
        LY,
        
        MA,
        
        MC,
        
        MD,
        
        ME,
        
        MG,
        
        MH,
        
        MK,
        
        ML,
        
        MM,
        
        MN,
        
        MO,
        
        MP,
        
        MQ,
        
        MR,
        
        MS,
        
        MT,
        
        MU,
        
        MV,
        
        MW,
        
        MX,
        
        MY,
        
        MZ,
        
        NA,
        
        NC,
        
        NE,
        
        NF,
        
        NG,
        
        NI,
        
        NL,
        
        NO,
        
        NP,
        
        NR,
        
        NU,
        
        NZ,
        
        OM,
        
        PA,
        
        PE,
        
        PF,
        
        PG,
        
        PH,
        
        PK,
        
        PL,
        
        PM,
        
        PN,
        
        PR,
        
        PS,
        
        PT,
        
        PW,
        
        PY,
        
        QA,
        
        RE,
        
        RO,
        
        RS,
        
        RU,
        
        RW,
        
        SA,
        
        SB,
        
        SC,
        
        SD,
        
        SE,
        
        SG,
        
        SH,
        
        SI,
        
        SJ,
        
        SK,
        
        SL,
        
        SM,
        
        SN,
        
        SO,
        
        SR,
        
        ST,
        
        SV,
        
        SY,
        
        SZ,
        
        TC,
        
        TD,
        
        TF,
        
        TG,
        
        TH,
        
        TJ,
        
        TK,
        
        TL,
        
        TM,
        
        TN,
        
        TO,
        
        TR,
        
        TT,
        
        TV,
        
        TW,
        
        TZ,
        
        UA,
        
        UG,
        
        UM,
        
        US,
        
        UY,
        
        UZ,
        
        VA,
        
        VC,
        
        VE,
        
        VG,
        
        VI,
        
        VN,
        
        VU,
        
        WF,
        
        WS,
        
        YE,
        
        YT,
        
        ZA,
        
        ZM,
        
        ZW,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum CurrencyCodeEnum {
        
        ADP,
        
        AED,
        
        AFA,
        
        AFN,
        
        ALL,
        
        AMD,
        
        ANG,
        
        AOA,
        
        AOK,
        
        ARA,
        
        ARS,
        
        ATS,
        
        AUD,
        
        AWG,
        
        AZM,
        
        AZN,
        
        BAD,
        
        BAM,
        
        BBD,
        
        BDT,
        
        BEF,
        
        BGL,
        
        BGN,
        
        BHD,
        
        BIF,
        
        BMD,
        
        BND,
        
        BOB,
        
        BRL,
        
        BRR,
        
        BSD,
        
        BWP,
        
        BYR,
        
        BZD,
        
        CAD,
        
        CDF,
        
        CDP,
        
        CHF,
        
        CLP,
        
        CNY,
        
        COP,
        
        CRC,
        
        CUP,
        
        CVE,
        
        CYP,
        
        CZK,
        
        DEM,
        
        DJF,
        
        DKK,
        
        DOP,
        
        DRP,
        
        DZD,
        
        ECS,
        
        ECU,
        
        EEK,
        
        EGP,
        
        ERN,
        
        ESP,
        
        ETB,
        
        EUR,
        
        FIM,
        
        FJD,
        
        FKP,
        
        FRF,
        
        GBP,
        
        GEK,
        
        GEL,
        
        GHC,
        
        GHS,
        
        GIP,
        
        GMD,
        
        GNF,
        
        GRD,
        
        GTQ,
        
        GWP,
        
        GYD,
        
        HKD,
        
        HNL,
        
        HRD,
        
        HRK,
        
        HTG,
        
        HUF,
        
        IDR,
        
        IEP,
        
        ILS,
        
        INR,
        
        IQD,
        
        IRR,
        
        ISK,
        
        ITL,
        
        JMD,
        
        JOD,
        
        JPY,
        
        KES,
        
        KGS,
        
        KHR,
        
        KIS,
        
        KMF,
        
        KPW,
        
        KRW,
        
        KWD,
        
        KYD,
        
        KZT,
        
        LAK,
        
        LBP,
        
        LKR,
        
        LRD,
        
        LSL,
        
        LTL,
        
        LUF,
        
        LVL,
        
        LYD,
        
        MAD,
        
        MDL,
        
        MGA,
        
        MGF,
        
        MKD,
        
        MMK,
        
        MNC,
        
        MNT,
        
        MOP,
        
        MRO,
        
        MTL,
        
        MUR,
        
        MVR,
        
        MWK,
        
        MXN,
        
        MXP,
        
        MYR,
        
        MZM,
        
        MZN,
        
        NGN,
        
        NIC,
        
        NIO,
        
        NIS,
        
        NLG,
        
        NOK,
        
        NPR,
        
        NZD,
        
        OMR,
        
        PAB,
        
        PEI,
        
        PEN,
        
        PES,
        
        PGK,
        
        PHP,
        
        PKR,
        
        PLN,
        
        PLZ,
        
        PTE,
        
        PYG,
        
        QAR,
        
        RMB,
        
        ROL,
        
        RON,
        
        RSD,
        
        RUB,
        
        RUR,
        
        RWF,
        
        SAR,
        
        SBD,
        
        SCR,
        
        SDG,
        
        SDP,
        
        SEK,
        
        SGD,
        
        SHP,
        
        SIT,
        
        SKK,
        
        SLL,
        
        SOS,
        
        SRD,
        
        SRG,
        
        STD,
        
        SUR,
        
        SVC,
        
        SYP,
        
        SZL,
        
        THB,
        
        TJR,
        
        TJS,
        
        TMM,
        
        TMT,
        
        TND,
        
        TOP,
        
        TPE,
        
        TRL,
        
        TRY,
        
        TTD,
        
        TWD,
        
        TZS,
        
        UAH,
        
        UGS,
        
        UGX,
        
        USD,
        
        UYP,
        
        UYU,
        
        UZS,
        
        VEB,
        
        VEF,
        
        VND,
        
        VUV,
        
        WST,
        
        XAF,
        
        XCD,
        
        XOF,
        
        XPF,
        
        YER,
        
        ZAR,
        
        ZMK,
        
        ZRZ,
        
        ZWD,
        
        ZWL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum LanguageCodeEnum {
        
        aa,
        
        ab,
        
        af,
        
        af_ZA,
        
        am,
        
        ar,
        
        ar_AE,
        
        ar_BH,
        
        ar_DZ,
        
        ar_EG,
        
        ar_IQ,
        
        ar_JO,
        
        ar_KW,
        
        ar_LB,
        
        ar_LY,
        
        ar_MA,
        
        ar_OM,
        
        ar_QA,
        
        ar_SA,
        
        ar_SY,
        
        ar_TN,
        
        ar_YE,
        
        @as,
        
        ay,
        
        az,
        
        az_AZ_Cyrl,
        
        az_AZ_Latn,
        
        ba,
        
        be,
        
        be_BY,
        
        bg,
        
        bg_BG,
        
        bh,
        
        bi,
        
        bn,
        
        bo,
        
        br,
        
        ca,
        
        ca_ES,
        
        co,
        
        cs,
        
        cs_CZ,
        
        cy,
        
        da,
        
        da_DK,
        
        de,
        
        de_AT,
        
        de_CH,
        
        de_DE,
        
        de_LI,
        
        de_LU,
        
        dz,
        
        el,
        
        el_GR,
        
        en,
        
        en_AU,
        
        en_BZ,
        
        en_CA,
        
        en_CB,
        
        en_GB,
        
        en_IE,
        
        en_JM,
        
        en_NZ,
        
        en_PH,
        
        en_TT,
        
        en_US,
        
        en_ZA,
        
        en_ZW,
        
        eo,
        
        es,
        
        es_AR,
        
        es_BO,
        
        es_CL,
        
        es_CO,
        
        es_CR,
        
        es_DO,
        
        es_EC,
        
        es_ES,
        
        es_GT,
        
        es_HN,
        
        es_MX,
        
        es_NI,
        
        es_PA,
        
        es_PE,
        
        es_PR,
        
        es_PY,
        
        es_SV,
        
        es_UY,
        
        es_VE,
        
        et,
        
        et_EE,
        
        eu,
        
        eu_ES,
        
        fa,
        
        fa_IR,
        
        fi,
        
        fi_FI,
        
        fj,
        
        fo,
        
        fo_FO,
        
        fr,
        
        fr_BE,
        
        fr_CA,
        
        fr_CH,
        
        fr_FR,
        
        fr_LU,
        
        fr_MC,
        
        fy,
        
        ga,
        
        gd,
        
        gl,
        
        gl_ES,
        
        gn,
        
        gu,
        
        gu_IN,
        
        ha,
        
        he,
        
        he_IL,
        
        hi,
        
        hi_IN,
        
        hr,
        
        hr_HR,
        
        hu,
        
        hu_HU,
        
        hy,
        
        hy_AM,
        
        ia,
        
        id,
        
        id_ID,
        
        ie,
        
        ik,
        
        @in,
        
        @is,
        
        is_IS,
        
        it,
        
        it_CH,
        
        it_IT,
        
        iw,
        
        ja,
        
        ja_JP,
        
        ji,
        
        jw,
        
        ka,
        
        ka_GE,
        
        kk,
        
        kk_KZ,
        
        kl,
        
        km,
        
        kn,
        
        kn_IN,
        
        ko,
        
        ko_KR,
        
        ks,
        
        ku,
        
        ky,
        
        ky_KG,
        
        la,
        
        ln,
        
        lo,
        
        lt,
        
        lt_LT,
        
        lv,
        
        lv_LV,
        
        mg,
        
        mi,
        
        mk,
        
        mk_MK,
        
        ml,
        
        mn,
        
        mn_MN,
        
        mo,
        
        mr,
        
        mr_IN,
        
        ms,
        
        ms_BN,
        
        ms_MY,
        
        mt,
        
        my,
        
        na,
        
        ne,
        
        nl,
        
        nl_BE,
        
        nl_NL,
        
        no,
        
        oc,
        
        om,
        
        or,
        
        pa,
        
        pa_IN,
        
        pl,
        
        pl_PL,
        
        ps,
        
        pt,
        
        pt_BR,
        
        pt_PT,
        
        qu,
        
        rm,
        
        rn,
        
        ro,
        
        ro_RO,
        
        ru,
        
        ru_RU,
        
        rw,
        
        sa,
        
        sa_IN,
        
        sd,
        
        sg,
        
        sh,
        
        si,
        
        sk,
        
        sk_SK,
        
        sl,
        
        sl_SI,
        
        sm,
        
        sn,
        
        so,
        
        sq,
        
        sq_AL,
        
        sr,
        
        sr_SP_Cyrl,
        
        sr_SP_Latn,
        
        ss,
        
        st,
        
        su,
        
        sv,
        
        sv_FI,
        
        sv_SE,
        
        sw,
        
        sw_KE,
        
        ta,
        
        ta_IN,
        
        te,
        
        te_IN,
        
        tg,
        
        th,
        
        th_TH,
        
        ti,
        
        tk,
        
        tl,
        
        tn,
        
        to,
        
        tr,
        
        tr_TR,
        
        ts,
        
        tt,
        
        tt_RU,
        
        tw,
        
        uk,
        
        uk_UA,
        
        ur,
        
        ur_PK,
        
        uz,
        
        uz_UZ_Cyrl,
        
        uz_UZ_Latn,
        
        vi,
        
        vi_VN,
        
        vo,
        
        wo,
        
        xh,
        
        yo,
        
        zh,
        
        zh_CHS,
        
        zh_CHT,
        
        zh_CN,
        
        zh_HK,
        
        zh_MO,
        
        zh_SG,
        
        zh_TW,
        
        zu,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum ImageTypeEnum {
        
        Jpeg,
        
        Bitmap,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/eticketdata")]
    public enum DeliveryType {
        
        Email,
        
        Weblink,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/eticketdata")]
    public enum ETicketStatus {
        
        Pending,
        
        Successful,
        
        Failed,
        
        Retry,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public enum LayerActionEnum {
        
        Unspecified,
        
        Create,
        
        Read,
        
        Update,
        
        Delete,
        
        ConditionalCreate,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public enum TicketSideEnum {
        
        Unknown,
        
        Front,
        
        Back,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public enum ReadPositionEnum {
        
        Unknown,
        
        BarcodeScanner,
        
        ExternalAntenna,
        
        InternalAntenna,
        
        MagnetReader,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public enum FlexSpaceCardFlagsEnum {
        
        DtaNumberPrintedOn,
        
        HybridCard,
        
        NotPrintable,
        
        OneTimeCodable,
        
        WebShopUsageOnly,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public enum FlexSpaceStructureEnum {
        
        IsoId1Laminated,
        
        IsoId1Plastics,
        
        IsoId1Paper,
        
        IsoId3Laminated,
        
        KeyRing,
        
        KeyWrist,
        
        KeywristDisposable,
        
        LaksSwatch,
        
        SwatchAccess,
        
        XXL45x100Laminated,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public enum FlexSpaceThermalTypeEnum {
        
        NotPrintable,
        
        OneTimePrintableFullSize,
        
        OneTimePrintablePartialSize,
        
        ThermoReWriteFullSize,
        
        ThermoReWritePartialSize,
        
        ThermoReWriteStripe,
    }
}
