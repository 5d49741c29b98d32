namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/common")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum PaymentTypeEnum {
        
        Cash,
        
        Electronic,
        
        Invoice,
        
        CreditNote,
        
        Custom,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum PaymentItemUsageEnum {
        
        Payment,
        
        PaymentOfInvoice,
        
        Guarantee,
        
        Deposit,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum CreditNoteTypeEnum {
        
        CreditIssued,
        
        CreditRedeemed,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum MoneyMovementEnum {
        
        InPayment,
        
        OutPayment,
        
        OverageCorrection,
        
        ShortageCorrection,
        
        ApmInternal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum MoneyMovementReasonEnum {
        
        HopperCorrection,
        
        HopperPayout,
        
        HopperFill,
        
        HopperRemoval,
        
        HopperInsertion,
        
        HopperDifference,
        
        CoinCashboxCorrection,
        
        CoinCashboxRemoval,
        
        BanknoteCashboxCorrection,
        
        BanknoteCashboxRemoval,
        
        BillToBillPayout,
        
        BillToBillFill,
        
        BillToBillDifference,
        
        BillToBillCassetteRemoval,
        
        FujitsuCorrection,
        
        FujitsuPayout,
        
        FujitsuCassetteInsertion,
        
        FujitsuCassetteRemoval,
        
        FujitsuRejectboxRemoval,
        
        FujitsuDifference,
        
        TestInpayment,
        
        TestOutpayment,
        
        ExchangeRateDifference,
        
        Other,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum MoneyLevelSourceEnum {
        
        Cashier,
        
        PointOfSale,
        
        Server,
        
        Administrator,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum ShiftStatusEnum {
        
        Open,
        
        Closed,
        
        Paused,
        
        Validated,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum IdentificationReplacementTypeEnum {
        
        Replacement,
        
        PermissionTransferal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum DenominationTypeEnum {
        
        Banknote,
        
        Coin,
        
        Token,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum FiscalReceiptElementTypeEnum {
        
        Text,
        
        Barcode,
        
        Hyperlink,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum FiscalReceiptPositionEnum {
        
        Top,
        
        AfterAddressBlock,
        
        AfterSalesBlock,
        
        AfterPaymentBlock,
        
        AfterTaxBlock,
        
        Bottom,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshift")]
    public enum FiscalReceiptBarcodeTypeEnum {
        
        None,
        
        QRCode,
        
        DataMatrix,
        
        Interleaved2of5,
        
        Code39,
        
        Code128,
        
        PDF417,
        
        Aztec,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public enum PaymentSortOrderAttributeEnum {
        
        DateTime,
        
        Amount,
        
        LastUpdate,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public enum MoneyMovementSortOrderAttributeEnum {
        
        DateTime,
        
        Amount,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public enum CreditNoteSortOrderAttributeEnum {
        
        DateTime,
        
        Amount,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/paymentshiftmsg")]
    public enum ItemsChoiceType {
        
        OrderIds,
        
        OrderItemIds,
        
        TicketItemIds,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/identification")]
    public enum ETicketStatus {
        
        Pending,
        
        Successful,
        
        Failed,
        
        Retry,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v2/identification")]
    public enum DeliveryType {
        
        Email,
        
        Weblink,
    }
}
