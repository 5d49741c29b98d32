// Types of the inventory service's schema that the generated client uses and the first commit
// lacks, with the members its facade and conversions fill and read; the body elements of the
// operations nothing calls, and the types nothing reads, stay without members.
namespace TorvoZo.Oss.InventoryServices.Proxy {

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
    public enum BarcodeSymbologyEnum {
        Standard_2Of5,
        Interleaved_2Of5,
        EAN,
        UPC,
        Code_39,
        Code_93,
        Code_128,
        DataMatrix_2D,
        MSI,
        Other,
        QR_Code,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum RoundingRuleEnum {
        ROUND_HIGHER_PRECISION,
        ROUND_LOWER_PRECISION,
        ROUND_NEAREST_PRECISION_DOWN,
        ROUND_NEAREST_PRECISION_UP,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum ProductNatureEnum {
        OTHER,
        CANCELATION_FEE,
        TICKET_LOSS,
        KEYCARD_DEPOSIT,
        REFUND,
        POST_PAYMENT,
        PCDC,
        RCDC,
        CAR_SHORT_TERM_PARKING,
        CAR_CONTRACT_PARKING,
        CAR_RESERVATION_PARKING,
        TRUCK_SHORT_TERM_PARKING,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum ContactDataDeletionModeEnum {
        NEVER,
        AFTER_SELLING_PRODUCT,
        AFTER_PERMISSION_EXPIRATION_DATE,
        AFTER_SEASON_END,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum ContactImageDeletionModeEnum {
        NEVER,
        AFTER_SELLING_PRODUCT,
        AFTER_PERMISSION_EXPIRATION_DATE,
        AFTER_SEASON_END,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum ImplementationEnum {
        NO_SYSTEM,
        CLASSIC_6,
        CLASSIC_7,
        CLASSIC_8,
        CLASSIC_9,
        CLASSIC_9_1,
        CLASSIC_10,
        ASPI_7,
        ASPI_8,
        ASPI_9,
        ASPI_10,
        OTHER,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum ImplementationSubTypeEnum {
        Ski,
        Parking,
        ParkingWithMavid,
        Vinaya,
        Handshake,
        Other,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum ProductGroupTypeEnum {
        Extension,
        Prolongation,
        Topup,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum DayOfWeekEnum {
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday,
        PublicHoliday,
        ShoppingDay,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum TicketMediaTypeEnum {
        Undefined,
        Barcode,
        Keycard,
        Magnetic,
        Magnet,
        Swatch,
        Bon,
        Keyticket,
        SwatchIdCard,
        Receipt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum PrintMaskUsageEnum {
        Undefined,
        Default,
        Renewal,
        Cancelation,
        Update,
        Receipt,
        CreditNote,
        CancelCreditNote,
        SubsPayment,
        Refund,
        AddOn,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum TextPrintItemConditionEnum {
        Dplus1,
        Predating,
        Depot,
        NonDepot,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum TextPlaceHolderEnum {
        ProductName,
        PackageName,
        ProductTaxRate,
        ProductCategory,
        ValidityCategory,
        OrderItemPriceAmountGross,
        OrderItemPriceAmountNet,
        OrderItemPriceAmountTax,
        OrderItemPricePercentageTax,
        OrderItemUnitPriceAmountGross,
        OrderItemUnitPriceAmountNet,
        OrderItemUnitPriceAmountTax,
        OrderItemUnitPricePercentageTax,
        OrderDate,
        OrderLineDiscount,
        OrderConsumerCategory,
        OrderPriceCategory,
        OrderTransactionNumber,
        OrderTotalPriceAmountGross,
        OrderTotalPriceAmountNet,
        OrderTotalPriceAmountTax,
        OrderTotalPricePercentageTax,
        PaymentType,
        CurrencyCode,
        CurrencySymbol,
        CashierNumber,
        CashierName,
        CashDeskNumber,
        CashDeskName,
        TicketSellerName,
        B2BIdentifier,
        B2BSalutation,
        B2BName,
        B2BAdditionalName,
        B2BAbbreviation,
        B2BAddress1stLine,
        B2BAddress2ndLine,
        B2BAddress3rdLine,
        B2BAddress4thLine,
        B2BCity,
        B2BZipCode,
        B2BCountryCode,
        B2BRegionName,
        B2BUid,
        B2CIdentifier,
        B2CSalutation,
        B2CTitle,
        B2CFirstName,
        B2CAdditionalFirstName,
        B2CLastName,
        B2CAdditionalLastName,
        B2CMiddleName,
        B2CAbbreviation,
        B2CGender,
        B2CBirthDate,
        B2CNationality,
        B2CAddress1stLine,
        B2CAddress2ndLine,
        B2CAddress3rdLine,
        B2CAddress4thLine,
        B2CCity,
        B2CZipCode,
        B2CCountryCode,
        B2CRegionName,
        PermissionSerialNumber,
        PermissionLocation,
        PermissionValidFrom,
        PermissionValidTo,
        PermissionExpiryDate,
        PermissionIssueTime,
        DataCarrierSerialNumber,
        DataCarrierChipId,
        DataCarrierLuhnNumber,
        DataCarrierNumber,
        Barcode,
        UserDefinedText,
        ForeignCurrency1,
        ForeignCurrency2,
        ExpiryYearMinus1,
        UnitPriceTaxAmount,
        CashDeskCardText,
        OrderItemUnitPriceReplacement,
        TicketProductionSerialNumber,
        CreditNoteAmount,
        PIN,
        ArticleGroupName,
        ArticleGroupPrice,
        PaymentBarcode,
        Identification,
        ValidatedPriceAmountGross,
        ValidatedPriceAmountNet,
        ValidatedTaxRate,
        ValidatedTaxAmount,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum StringAlignmentEnum {
        Near,
        Center,
        Far,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum StringFormatFlagEnum {
        DirectionRightToLeft,
        DirectionVertical,
        FitBlackBox,
        DisplayFormatControl,
        NoFontFallback,
        MeasureTrailingSpaces,
        NoWrap,
        LineLimit,
        NoClip,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum GraphicsUnitEnum {
        World,
        Display,
        Pixel,
        Point,
        Inch,
        Document,
        Millimeter,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum FontStyleEnum {
        Bold,
        Italic,
        Underline,
        Strikeout,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public enum ValueUnitEnum {
        Usage,
        Point,
        ValuePoint,
        Year,
        Month,
        Week,
        Day,
        Hour,
        Minute,
        Season,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public enum TemporalValueUnitEnum {
        Year,
        Month,
        Week,
        Day,
        Hour,
        Minute,
        Season,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum CalculationCodeEnum {
        TodaySeasonPrice,
        MaximumSeasonPrice,
        MinimumSeasonPrice,
        MainFractionSeasonPrice,
        AliquotePrice,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum NoOptionalMandatoryEnum {
        No,
        Optional,
        Mandatory,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum ETicketStatus {
        Pending,
        Successful,
        Failed,
        Retry,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum DeliveryType {
        Email,
        Weblink,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum TicketEraseModeEnum {
        None,
        Standard,
        Fast,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum PriceTypeEnum {
        Price,
        Tariff,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public enum AdditionalProductUsageEnum {
        Mandatory,
        Recommended,
        Optional,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public enum ImageTypeEnum {
        Jpeg,
        Bitmap,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetCatalogRequest {
        
        private string catalogIdField;
        
        private bool includeSpecialUseCaseField;
        
        private bool includeSpecialUseCaseSpecifiedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool IncludeSpecialUseCase {
            get {
                return this.includeSpecialUseCaseField;
            }
            set {
                this.includeSpecialUseCaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeSpecialUseCaseSpecified {
            get {
                return this.includeSpecialUseCaseSpecifiedField;
            }
            set {
                this.includeSpecialUseCaseSpecifiedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetCatalogResponse {
        
        private Catalog catalogField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Catalog Catalog {
            get {
                return this.catalogField;
            }
            set {
                this.catalogField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetCatalogWithAllProductsRequest {
        
        private string catalogIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetCatalogWithAllProductsResponse {
        
        private Catalog catalogField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Catalog Catalog {
            get {
                return this.catalogField;
            }
            set {
                this.catalogField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetCatalogVersionRequest {
        
        private string catalogIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetCatalogVersionResponse {
        
        private int versionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetCatalogInfosRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetCatalogInfosResponse {
        
        private CatalogInfo[] catalogInfosField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("CatalogInfo", IsNullable=false)]
        public CatalogInfo[] CatalogInfos {
            get {
                return this.catalogInfosField;
            }
            set {
                this.catalogInfosField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetCatalogInfoForProductRequest {
        
        private string productIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetCatalogInfoForProductResponse {
        
        private CatalogInfo catalogInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CatalogInfo CatalogInfo {
            get {
                return this.catalogInfoField;
            }
            set {
                this.catalogInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetContractorsRequest {
        
        private ContractorSearchCriteria contractorSearchCriteriaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContractorSearchCriteria ContractorSearchCriteria {
            get {
                return this.contractorSearchCriteriaField;
            }
            set {
                this.contractorSearchCriteriaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetContractorsResponse {
        
        private Contractor[] contractorListField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Contractor", IsNullable=false)]
        public Contractor[] ContractorList {
            get {
                return this.contractorListField;
            }
            set {
                this.contractorListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetContractorSystemAvailabilityStatusRequest {
        
        private string contractorIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetContractorSystemAvailabilityStatusResponse {
        
        private ContractorSystemOnlineStatus systemAvailabilityStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ContractorSystemOnlineStatus SystemAvailabilityStatus {
            get {
                return this.systemAvailabilityStatusField;
            }
            set {
                this.systemAvailabilityStatusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetIdentificationTypesRequest {
        
        private string contractorIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetIdentificationTypesResponse {
        
        private IdentificationType[] identificationTypeListField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("IdentificationType", IsNullable=false)]
        public IdentificationType[] IdentificationTypeList {
            get {
                return this.identificationTypeListField;
            }
            set {
                this.identificationTypeListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetVersionRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetVersionResponse {
        
        private string systemNameField;
        
        private string serviceNameField;
        
        private string majorVersionField;
        
        private string minorVersionField;
        
        private string microVersionField;
        
        private System.DateTime systemDateField;
        
        private string systemVersionField;
        
        private string systemBuildNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SystemName {
            get {
                return this.systemNameField;
            }
            set {
                this.systemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ServiceName {
            get {
                return this.serviceNameField;
            }
            set {
                this.serviceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string MicroVersion {
            get {
                return this.microVersionField;
            }
            set {
                this.microVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime SystemDate {
            get {
                return this.systemDateField;
            }
            set {
                this.systemDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SystemVersion {
            get {
                return this.systemVersionField;
            }
            set {
                this.systemVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string SystemBuildNumber {
            get {
                return this.systemBuildNumberField;
            }
            set {
                this.systemBuildNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetProductsRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetProductsResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetProductRequest {
        
        private string productIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetProductResponse {
        
        private Product productField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Product Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetTaxModelRequest {
        
        private string taxModelIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TaxModelId {
            get {
                return this.taxModelIdField;
            }
            set {
                this.taxModelIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetTaxModelResponse {
        
        private TaxModel taxModelField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TaxModel TaxModel {
            get {
                return this.taxModelField;
            }
            set {
                this.taxModelField = value;
            }
        }
        
        private Tax[] taxesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Tax", IsNullable=false)]
        public Tax[] Taxes {
            get {
                return this.taxesField;
            }
            set {
                this.taxesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetTaxModelsRequest {
        
        private string catalogIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetTicketMediasRequest {
        
        private string catalogIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetTicketMediasResponse {
        
        private TicketMedia[] ticketMediasField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TicketMedia", IsNullable=false)]
        public TicketMedia[] TicketMedias {
            get {
                return this.ticketMediasField;
            }
            set {
                this.ticketMediasField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPrintMaskRequest {
        
        private string printMaskIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PrintMaskId {
            get {
                return this.printMaskIdField;
            }
            set {
                this.printMaskIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPrintMaskResponse {
        
        private PrintMask printMaskField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PrintMask PrintMask {
            get {
                return this.printMaskField;
            }
            set {
                this.printMaskField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPrintMasksRequest {
        
        private string catalogIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPrintMasksResponse {
        
        private PrintMask[] printMasksField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PrintMask", IsNullable=false)]
        public PrintMask[] PrintMasks {
            get {
                return this.printMasksField;
            }
            set {
                this.printMasksField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetProductGroupsRequest {
        
        private string productIdField;
        
        private ProductGroupTypeEnum productGroupTypeField;
        
        private string consumerCategoryIdField;
        
        private string priceCategoryIdField;
        
        private string ownerShortNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ProductGroupTypeEnum ProductGroupType {
            get {
                return this.productGroupTypeField;
            }
            set {
                this.productGroupTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string OwnerShortName {
            get {
                return this.ownerShortNameField;
            }
            set {
                this.ownerShortNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetProductGroupsResponse {
        
        private ProductGroup[] productGroupsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProductGroup", IsNullable=false)]
        public ProductGroup[] ProductGroups {
            get {
                return this.productGroupsField;
            }
            set {
                this.productGroupsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPriceCategoriesRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPriceCategoriesResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPriceCategoryRequest {
        
        private string priceCategoryIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPriceCategoryResponse {
        
        private Category priceCategoryField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Category PriceCategory {
            get {
                return this.priceCategoryField;
            }
            set {
                this.priceCategoryField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPriceListsRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPriceListsResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPriceListRequest {
        
        private string priceListIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PriceListId {
            get {
                return this.priceListIdField;
            }
            set {
                this.priceListIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetPriceListResponse {
        
        private PriceList priceListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PriceList PriceList {
            get {
                return this.priceListField;
            }
            set {
                this.priceListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetTicketDefinitionMandatoryDataRequest {
        
        private string catalogIdField;
        
        private string ticketDefinitionNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TicketDefinitionName {
            get {
                return this.ticketDefinitionNameField;
            }
            set {
                this.ticketDefinitionNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetTicketMediaProductAssignmentsRequest {
        
        private string catalogIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CatalogId {
            get {
                return this.catalogIdField;
            }
            set {
                this.catalogIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetSupportedGenericIdentificationTypesRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetProductsWithPricesRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetProductsWithPricesI18nRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetRequiredETicketKeysRequest {
        
        private string productIdField;
        
        private string consumerCategoryIdField;
        
        private string priceCategoryIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetRequiredETicketKeysResponse {
        
        private bool eTicketEnabledField;
        
        private string ticketDefinitionNameField;
        
        private string[] mandatoryKeysField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool eTicketEnabled {
            get {
                return this.eTicketEnabledField;
            }
            set {
                this.eTicketEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TicketDefinitionName {
            get {
                return this.ticketDefinitionNameField;
            }
            set {
                this.ticketDefinitionNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("MandatoryKey", IsNullable=false)]
        public string[] MandatoryKeys {
            get {
                return this.mandatoryKeysField;
            }
            set {
                this.mandatoryKeysField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetETicketInfoForProductRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetETicketInfoForProductResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetDynamicPricingRuleRequest {
        
        private string ruleIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RuleId {
            get {
                return this.ruleIdField;
            }
            set {
                this.ruleIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class GetDynamicPricingRuleResponse {
        
        private Rule ruleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Rule Rule {
            get {
                return this.ruleField;
            }
            set {
                this.ruleField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class CalculateTaxedProductPriceRequest {
        
        private string productIdField;
        
        private Money productPriceField;
        
        private bool netPriceField;
        
        private System.DateTime dateField;
        
        private CountryCodeEnum countryCodeField;
        
        private bool countryCodeSpecifiedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Money ProductPrice {
            get {
                return this.productPriceField;
            }
            set {
                this.productPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool NetPrice {
            get {
                return this.netPriceField;
            }
            set {
                this.netPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public CountryCodeEnum CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountryCodeSpecified {
            get {
                return this.countryCodeSpecifiedField;
            }
            set {
                this.countryCodeSpecifiedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs")]
    public class CalculateTaxedProductPriceResponse {
        
        private Price priceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Price Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class Catalog {
        
        private AttributeType[] attributeTypesField;
        
        private Tax[] taxesField;
        
        private TaxModel[] taxModelsField;
        
        private TicketMedia[] ticketMediasField;
        
        private PrintMask[] printMasksField;
        
        private TimePeriod[] timePeriodsField;
        
        private Category[] priceCategoriesField;
        
        private Category[] consumerCategoriesField;
        
        private Category[] productCategoriesField;
        
        private Category[] validityCategoriesField;
        
        private PriceList[] priceListsField;
        
        private Product[] productsField;
        
        private Product[] referencedProductsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AttributeType", IsNullable=false)]
        public AttributeType[] AttributeTypes {
            get {
                return this.attributeTypesField;
            }
            set {
                this.attributeTypesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Tax", IsNullable=false)]
        public Tax[] Taxes {
            get {
                return this.taxesField;
            }
            set {
                this.taxesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TaxModel", IsNullable=false)]
        public TaxModel[] TaxModels {
            get {
                return this.taxModelsField;
            }
            set {
                this.taxModelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TicketMedia", IsNullable=false)]
        public TicketMedia[] TicketMedias {
            get {
                return this.ticketMediasField;
            }
            set {
                this.ticketMediasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PrintMask", IsNullable=false)]
        public PrintMask[] PrintMasks {
            get {
                return this.printMasksField;
            }
            set {
                this.printMasksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TimePeriod", IsNullable=false)]
        public TimePeriod[] TimePeriods {
            get {
                return this.timePeriodsField;
            }
            set {
                this.timePeriodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PriceCategory", IsNullable=false)]
        public Category[] PriceCategories {
            get {
                return this.priceCategoriesField;
            }
            set {
                this.priceCategoriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ConsumerCategory", IsNullable=false)]
        public Category[] ConsumerCategories {
            get {
                return this.consumerCategoriesField;
            }
            set {
                this.consumerCategoriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=8)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProductCategory", IsNullable=false)]
        public Category[] ProductCategories {
            get {
                return this.productCategoriesField;
            }
            set {
                this.productCategoriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ValidityCategory", IsNullable=false)]
        public Category[] ValidityCategories {
            get {
                return this.validityCategoriesField;
            }
            set {
                this.validityCategoriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=10)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PriceList", IsNullable=false)]
        public PriceList[] PriceLists {
            get {
                return this.priceListsField;
            }
            set {
                this.priceListsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=11)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Product", IsNullable=false)]
        public Product[] Products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=12)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ReferencedProduct", IsNullable=false)]
        public Product[] ReferencedProducts {
            get {
                return this.referencedProductsField;
            }
            set {
                this.referencedProductsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class Tax {
        
        private string idField;
        
        private LocalizedText[] nameField;
        
        private string shortNameField;
        
        private bool activeField;
        
        private decimal percentageField;
        
        private System.DateTime validFromField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LocalizedText", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ShortName {
            get {
                return this.shortNameField;
            }
            set {
                this.shortNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal Percentage {
            get {
                return this.percentageField;
            }
            set {
                this.percentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=5)]
        public System.DateTime ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class TaxModel {
        
        private string idField;
        
        private string shortNameField;
        
        private bool calculateFromPreviousAmountField;
        
        private bool activeField;
        
        private string[] taxIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ShortName {
            get {
                return this.shortNameField;
            }
            set {
                this.shortNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool CalculateFromPreviousAmount {
            get {
                return this.calculateFromPreviousAmountField;
            }
            set {
                this.calculateFromPreviousAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TaxId", Order=4)]
        public string[] TaxId {
            get {
                return this.taxIdField;
            }
            set {
                this.taxIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TextPrintMaskItem))]
    public class PrintMask {
        
        private string idField;
        
        private LocalizedText[] nameField;
        
        private LocalizedText[] descriptionField;
        
        private string printerTypeField;
        
        private decimal widthField;
        
        private decimal heightField;
        
        private string basePrintMaskIdField;
        
        private PrintMaskItem[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LocalizedText", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LocalizedText", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string PrinterType {
            get {
                return this.printerTypeField;
            }
            set {
                this.printerTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string BasePrintMaskId {
            get {
                return this.basePrintMaskIdField;
            }
            set {
                this.basePrintMaskIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable=false)]
        public PrintMaskItem[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        /// <summary>The print mask with its items; its base print mask is set by the caller.</summary>
        public TorvoZo.Oss.Common.Ticketing.PrintMask Convert(ConversionContext context) {
            var result = new TorvoZo.Oss.Common.Ticketing.PrintMask(new System.Guid(this.Id), context.Text(this.Name), context.Text(this.Description),
                System.Convert.ToSingle(this.Width), System.Convert.ToSingle(this.Height), this.PrinterType);
            foreach (PrintMaskItem item in this.Items ?? new PrintMaskItem[0]) {
                result.Add(item.Convert(context));
            }
            return result;
        }

        /// <summary>The print mask with its items, on the base print mask it names among the given ones.</summary>
        public TorvoZo.Oss.Common.Ticketing.PrintMask Convert(ConversionContext context, System.Collections.Generic.IList<TorvoZo.Oss.Common.Ticketing.PrintMask> printMasks) {
            var result = Convert(context);
            if (!string.IsNullOrEmpty(this.BasePrintMaskId) && printMasks != null) {
                foreach (var printMask in printMasks) {
                    if (printMask.Id == new System.Guid(this.BasePrintMaskId)) {
                        result.BasePrintMask = printMask;
                    }
                }
            }
            return result;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TextPrintMaskItem))]
    public abstract class PrintMaskItem {
        
        private Vector locationField;
        
        private Vector sizeField;
        
        private decimal angleField;
        
        private Frame frameField;
        
        private PrintMaskUsageEnum usageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Vector Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Vector Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal Angle {
            get {
                return this.angleField;
            }
            set {
                this.angleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Frame Frame {
            get {
                return this.frameField;
            }
            set {
                this.frameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public PrintMaskUsageEnum Usage {
            get {
                return this.usageField;
            }
            set {
                this.usageField = value;
            }
        }
        public abstract TorvoZo.Oss.Common.Ticketing.PrintMaskItem Convert(ConversionContext context);

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class Vector {
        
        private decimal xField;
        
        private decimal yField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class Frame {
        
        private Color frameColorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Color FrameColor {
            get {
                return this.frameColorField;
            }
            set {
                this.frameColorField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class Color {
        
        private byte rField;
        
        private byte gField;
        
        private byte bField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public byte R {
            get {
                return this.rField;
            }
            set {
                this.rField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public byte G {
            get {
                return this.gField;
            }
            set {
                this.gField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public byte B {
            get {
                return this.bField;
            }
            set {
                this.bField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class Image {
        
        private ImageTypeEnum imageTypeField;
        
        private ulong heightField;
        
        private ulong widthField;
        
        private ulong lengthField;
        
        private byte[] dataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ImageTypeEnum ImageType {
            get {
                return this.imageTypeField;
            }
            set {
                this.imageTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ulong Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ulong Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ulong Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=4)]
        public byte[] Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class PriceMap {
        
        private string consumerCategoryIdField;
        
        private string priceCategoryIdField;
        
        private string[] priceListIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PriceListId", Order=2)]
        public string[] PriceListId {
            get {
                return this.priceListIdField;
            }
            set {
                this.priceListIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class TicketDefinitionAssignment {
        
        private string consumerCategoryIdField;
        
        private string priceCategoryIdField;
        
        private string ticketDefinitionNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string TicketDefinitionName {
            get {
                return this.ticketDefinitionNameField;
            }
            set {
                this.ticketDefinitionNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class CalculationSetting {
        
        private string consumerCategoryIdField;
        
        private string priceCategoryIdField;
        
        private CalculationCodeEnum calculationRuleField;
        
        private bool calculationRuleSpecifiedField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CalculationCodeEnum CalculationRule {
            get {
                return this.calculationRuleField;
            }
            set {
                this.calculationRuleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CalculationRuleSpecified {
            get {
                return this.calculationRuleSpecifiedField;
            }
            set {
                this.calculationRuleSpecifiedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class AttributeMapItem {
        
        private AttributeMapItemKey keyField;
        
        private AttributeMapItemValue valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AttributeMapItemKey Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AttributeMapItemValue Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class AttributeMapItemKey {
        
        private string consumerCategoryIdField;
        
        private string priceCategoryIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ConsumerCategoryId {
            get {
                return this.consumerCategoryIdField;
            }
            set {
                this.consumerCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PriceCategoryId {
            get {
                return this.priceCategoryIdField;
            }
            set {
                this.priceCategoryIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class AttributeMapItemValue {
        
        private Attribute attributeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Attribute Attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class CatalogInfo {
        
        private string idField;
        
        private string contractorIdField;
        
        private LocalizedText[] nameField;
        
        private string shortNameField;
        
        private bool masterCatalogField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LocalizedText", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ShortName {
            get {
                return this.shortNameField;
            }
            set {
                this.shortNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool MasterCatalog {
            get {
                return this.masterCatalogField;
            }
            set {
                this.masterCatalogField = value;
            }
        }

        public TorvoZo.Oss.Inventory.CatalogInfo Convert(TorvoZo.Oss.Inventory.Contractor contractor) {
            string name = (this.Name != null && this.Name.Length > 0) ? this.Name[0].Text : this.ShortName;
            return new TorvoZo.Oss.Inventory.CatalogInfo(new System.Guid(this.Id), contractor, name, this.ShortName, this.MasterCatalog);
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class ContractorSearchCriteria {
        
        private CountryCodeEnum countryCodeField;
        
        private bool countryCodeSpecifiedField;
        
        private string regionNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CountryCodeEnum CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountryCodeSpecified {
            get {
                return this.countryCodeSpecifiedField;
            }
            set {
                this.countryCodeSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string RegionName {
            get {
                return this.regionNameField;
            }
            set {
                this.regionNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class ContractorSystemOnlineStatus {
        
        private bool contractorSystemOnlineFlagField;
        
        private AccessLocationItem[] accessLocationsOnlineStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool ContractorSystemOnlineFlag {
            get {
                return this.contractorSystemOnlineFlagField;
            }
            set {
                this.contractorSystemOnlineFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AccessLocation", IsNullable=false)]
        public AccessLocationItem[] AccessLocationsOnlineStatus {
            get {
                return this.accessLocationsOnlineStatusField;
            }
            set {
                this.accessLocationsOnlineStatusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class AccessLocationItem {
        
        private string accessLoccationIdField;
        
        private bool systemOnlineFlagField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AccessLoccationId {
            get {
                return this.accessLoccationIdField;
            }
            set {
                this.accessLoccationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool SystemOnlineFlag {
            get {
                return this.systemOnlineFlagField;
            }
            set {
                this.systemOnlineFlagField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class Value {
        
        private decimal amountField;
        
        private ValueUnitEnum unitField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ValueUnitEnum Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }

        public Value() {
        }

        public Value(TorvoZo.Oss.Common.Quantity quantity) {
            this.Amount = quantity.Number;
            this.Unit = (ValueUnitEnum)System.Enum.Parse(typeof(ValueUnitEnum), quantity.QuantityUnit.UnitName, true);
        }

        public TorvoZo.Oss.Common.Quantity Convert() {
            return new TorvoZo.Oss.Common.Quantity(this.Amount, ConversionContext.ConvertQuantityUnit(this.Unit));
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class PriceListItem {
        
        private Money unitPriceField;
        
        private string priorityField;
        
        private string quantityField;
        
        private Value valueField;
        
        private Value valueUntilField;
        
        private Value intervalStepField;
        
        private string timePeriodIdField;
        
        private string additionalProductItemOfIdField;
        
        private string packageItemOfIdField;
        
        private Attribute[] attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Money UnitPrice {
            get {
                return this.unitPriceField;
            }
            set {
                this.unitPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Value Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Value ValueUntil {
            get {
                return this.valueUntilField;
            }
            set {
                this.valueUntilField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Value IntervalStep {
            get {
                return this.intervalStepField;
            }
            set {
                this.intervalStepField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string TimePeriodId {
            get {
                return this.timePeriodIdField;
            }
            set {
                this.timePeriodIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string AdditionalProductItemOfId {
            get {
                return this.additionalProductItemOfIdField;
            }
            set {
                this.additionalProductItemOfIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string PackageItemOfId {
            get {
                return this.packageItemOfIdField;
            }
            set {
                this.packageItemOfIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Attribute", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
        public Attribute[] Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }

        /// <summary>The item of a price list with its price, value range, time period and attributes.</summary>
        public TorvoZo.Oss.Inventory.PriceListItem Convert(ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog) {
            var result = new TorvoZo.Oss.Inventory.PriceListItem(this.UnitPrice.Convert(context), System.Convert.ToUInt64(this.Priority), false);
            if (this.Value != null) result.Value = this.Value.Convert();
            if (this.ValueUntil != null) result.ValueUntil = this.ValueUntil.Convert();
            if (this.IntervalStep != null) result.IntervalStep = this.IntervalStep.Convert();
            if (!string.IsNullOrEmpty(this.TimePeriodId)) result.TimePeriodId = new System.Guid(this.TimePeriodId);
            if (!string.IsNullOrEmpty(this.AdditionalProductItemOfId)) result.AdditionalProductItemOfId = new System.Guid(this.AdditionalProductItemOfId);
            if (!string.IsNullOrEmpty(this.PackageItemOfId)) result.PackageItemOfId = new System.Guid(this.PackageItemOfId);
            foreach (Attribute attribute in this.Attributes ?? new Attribute[0]) {
                result.Attributes.Add(attribute.Convert(context, catalog));
            }
            return result;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class ProductGroup {
        
        private string idField;
        
        private LocalizedText[] nameField;
        
        private LocalizedText[] descriptionField;
        
        private ProductGroupTypeEnum productGroupTypeField;
        
        private string ownerIdField;
        
        private string[] productIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LocalizedText", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LocalizedText", Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ProductGroupTypeEnum ProductGroupType {
            get {
                return this.productGroupTypeField;
            }
            set {
                this.productGroupTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ProductId", Order=5)]
        public string[] ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }

        public TorvoZo.Oss.Inventory.ProductGroup Convert(ConversionContext context, bool includeLocalizedNames) {
            var productIdentifiers = new System.Collections.Generic.List<TorvoZo.Oss.Common.ProductIdentifier>();
            foreach (string productId in this.ProductId ?? new string[0]) {
                productIdentifiers.Add(new TorvoZo.Oss.Common.ProductIdentifier(new System.Guid(productId)));
            }
            var result = new TorvoZo.Oss.Inventory.ProductGroup(new System.Guid(this.Id), context.Text(this.Name), context.Text(this.Description),
                (TorvoZo.Oss.Inventory.ProductGroupType)System.Enum.Parse(typeof(TorvoZo.Oss.Inventory.ProductGroupType), this.ProductGroupType.ToString()), productIdentifiers);
            if (!string.IsNullOrEmpty(this.OwnerId)) result.OwnerId = new System.Guid(this.OwnerId);
            if (includeLocalizedNames) {
                foreach (LocalizedText name in this.Name ?? new LocalizedText[0]) result.LocalizedName.Add(name.Convert());
                foreach (LocalizedText description in this.Description ?? new LocalizedText[0]) result.LocalizedDescription.Add(description.Convert());
            }
            return result;
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class TicketMediaProductAssignment {
        
        private string ticketMediaIdField;
        
        private string productIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TicketMediaId {
            get {
                return this.ticketMediaIdField;
            }
            set {
                this.ticketMediaIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }

        public TorvoZo.Oss.Inventory.TicketMediaProductAssignment Convert() {
            return new TorvoZo.Oss.Inventory.TicketMediaProductAssignment(new System.Guid(this.TicketMediaId), new TorvoZo.Oss.Common.ProductIdentifier(new System.Guid(this.ProductId)));
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class PriceListDaysMax {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class LocationDescriptor {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAHashedCreditCardIdentificationType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VABarcodeIdentificationType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAGenericIdentificationType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VALicensePlateIdentificationType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VARFCardIdentificationType))]
    public class VAIdentificationType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class SupportedGenericIdentificationType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class PropertyValue {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class ProductData {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class VoucherProduct : ValidationProduct {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class VAHashedCreditCardIdentificationType : VAIdentificationType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class VABarcodeIdentificationType : VAIdentificationType {
        
        private BarcodeSymbologyEnum symbologyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BarcodeSymbologyEnum Symbology {
            get {
                return this.symbologyField;
            }
            set {
                this.symbologyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class VAGenericIdentificationType : VAIdentificationType {
        
        private string identificationTypeField;
        
        private string subTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string IdentificationType {
            get {
                return this.identificationTypeField;
            }
            set {
                this.identificationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SubType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class VALicensePlateIdentificationType : VAIdentificationType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class VARFCardIdentificationType : VAIdentificationType {
        
        private string chipIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ChipId {
            get {
                return this.chipIdField;
            }
            set {
                this.chipIdField = value;
            }
        }
    }

}
