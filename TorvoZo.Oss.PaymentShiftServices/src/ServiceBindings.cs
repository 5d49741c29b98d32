namespace TorvoZo.Oss.PaymentShiftServices.Proxy {
    using System;
    using TorvoZo.Oss.PaymentShifts;
    using TorvoZo.Oss.Common.Apm;
    using TorvoZo.Oss.Common.Identifications;
    using TorvoZo.Common.Financial;
    using static TorvoZo.Common.Financial.Denomination;
    
    
    internal sealed class CreditNoteTypeEnumHelper {
        internal static CreditNoteType Convert(CreditNoteTypeEnum type) {
            switch(type) {
                case CreditNoteTypeEnum.CreditIssued:
                    return CreditNoteType.CreditIssued;
                case CreditNoteTypeEnum.CreditRedeemed:
                    return CreditNoteType.CreditRedeemed;
            }
            throw new ArgumentOutOfRangeException("type");
        }

        internal static CreditNoteTypeEnum Convert(CreditNoteType type) {
            switch (type) {
                case CreditNoteType.CreditIssued:
                    return CreditNoteTypeEnum.CreditIssued;
                case CreditNoteType.CreditRedeemed:
                    return CreditNoteTypeEnum.CreditRedeemed;
            }
            throw new ArgumentOutOfRangeException("type");
        }
    }


    internal sealed class PaymentTypeEnumHelper {
        internal static PaymentTypeEnum Convert(TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum type) {
            switch(type) {
                case TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Cash:
                    return PaymentTypeEnum.Cash;
                case TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Electronic:
                    return PaymentTypeEnum.Electronic;
                case TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Invoice:
                    return PaymentTypeEnum.Invoice;
                case TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.CreditNote:
                    return PaymentTypeEnum.CreditNote;
                case TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Custom:
                    return PaymentTypeEnum.Custom;
            }
            throw new ArgumentOutOfRangeException("type");
        }

        internal static TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum Convert(PaymentTypeEnum type) {
            switch(type) {
                case PaymentTypeEnum.Cash:
                    return TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Cash;
                case PaymentTypeEnum.Electronic:
                    return TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Electronic;
                case PaymentTypeEnum.Invoice:
                    return TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Invoice;
                case PaymentTypeEnum.CreditNote:
                    return TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.CreditNote;
                case PaymentTypeEnum.Custom:
                    return TorvoZo.Oss.PaymentConfiguration.PaymentTypeEnum.Custom;
            }
            throw new ArgumentOutOfRangeException("type");
        }
    }


    internal sealed class MoneyMovementTypeEnumHelper {
        internal static MoneyMovementType Convert(MoneyMovementEnum type) {
            switch(type) {
                case MoneyMovementEnum.InPayment:
                    return MoneyMovementType.InPayment;
                case MoneyMovementEnum.OutPayment:
                    return MoneyMovementType.OutPayment;
                case MoneyMovementEnum.OverageCorrection:
                    return MoneyMovementType.OverageCorrection;
                case MoneyMovementEnum.ShortageCorrection:
                    return MoneyMovementType.ShortageCorrection;
                case MoneyMovementEnum.ApmInternal:
                    return MoneyMovementType.ApmInternal;
            }
            throw new ArgumentOutOfRangeException("type");
        }

        internal static MoneyMovementEnum Convert(MoneyMovementType type) {
            switch(type) {
                case MoneyMovementType.InPayment:
                    return MoneyMovementEnum.InPayment;
                case MoneyMovementType.OutPayment:
                    return MoneyMovementEnum.OutPayment;
                case MoneyMovementType.OverageCorrection:
                    return MoneyMovementEnum.OverageCorrection;
                case MoneyMovementType.ShortageCorrection:
                    return MoneyMovementEnum.ShortageCorrection;
                case MoneyMovementType.ApmInternal:
                    return MoneyMovementEnum.ApmInternal;
            }
            throw new ArgumentOutOfRangeException("type");
        }
    }


    internal sealed class MoneyMovementReasonEnumHelper {
        internal static MoneyMovementReason Convert(MoneyMovementReasonEnum reason) {
            switch(reason) {
                case MoneyMovementReasonEnum.HopperCorrection:
                    return MoneyMovementReason.HopperCorrection;
                case MoneyMovementReasonEnum.HopperPayout:
                    return MoneyMovementReason.HopperPayout;
                case MoneyMovementReasonEnum.HopperFill:
                    return MoneyMovementReason.HopperFill;
                case MoneyMovementReasonEnum.HopperRemoval:
                    return MoneyMovementReason.HopperRemoval;
                case MoneyMovementReasonEnum.HopperInsertion:
                    return MoneyMovementReason.HopperInsertion;
                case MoneyMovementReasonEnum.HopperDifference:
                    return MoneyMovementReason.HopperDifference;
                case MoneyMovementReasonEnum.CoinCashboxCorrection:
                    return MoneyMovementReason.CoinCashboxCorrection;
                case MoneyMovementReasonEnum.CoinCashboxRemoval:
                    return MoneyMovementReason.CoinCashboxRemoval;
                case MoneyMovementReasonEnum.BanknoteCashboxCorrection:
                    return MoneyMovementReason.BanknoteCashboxCorrection;
                case MoneyMovementReasonEnum.BanknoteCashboxRemoval:
                    return MoneyMovementReason.BanknoteCashboxRemoval;
                case MoneyMovementReasonEnum.BillToBillPayout:
                    return MoneyMovementReason.BillToBillPayout;
                case MoneyMovementReasonEnum.BillToBillFill:
                    return MoneyMovementReason.BillToBillFill;
                case MoneyMovementReasonEnum.BillToBillDifference:
                    return MoneyMovementReason.BillToBillDifference;
                case MoneyMovementReasonEnum.BillToBillCassetteRemoval:
                    return MoneyMovementReason.BillToBillCassetteRemoval;
                case MoneyMovementReasonEnum.FujitsuCorrection:
                    return MoneyMovementReason.FujitsuCorrection;
                case MoneyMovementReasonEnum.FujitsuPayout:
                    return MoneyMovementReason.FujitsuPayout;
                case MoneyMovementReasonEnum.FujitsuCassetteInsertion:
                    return MoneyMovementReason.FujitsuCassetteInsertion;
                case MoneyMovementReasonEnum.FujitsuCassetteRemoval:
                    return MoneyMovementReason.FujitsuCassetteRemoval;
                case MoneyMovementReasonEnum.FujitsuRejectboxRemoval:
                    return MoneyMovementReason.FujitsuRejectboxRemoval;
                case MoneyMovementReasonEnum.FujitsuDifference:
                    return MoneyMovementReason.FujitsuDifference;
                case MoneyMovementReasonEnum.TestInpayment:
                    return MoneyMovementReason.TestInPayment;
                case MoneyMovementReasonEnum.TestOutpayment:
                    return MoneyMovementReason.TestOutPayment;
                case MoneyMovementReasonEnum.ExchangeRateDifference:
                    return MoneyMovementReason.ExchangeRateDifference;
                case MoneyMovementReasonEnum.Other:
                    return MoneyMovementReason.Other;
            }
            throw new ArgumentOutOfRangeException("reason");
        }

        internal static MoneyMovementReasonEnum Convert(MoneyMovementReason reason) {
            switch(reason) {
                case MoneyMovementReason.HopperCorrection:
                    return MoneyMovementReasonEnum.HopperCorrection;
                case MoneyMovementReason.HopperPayout:
                    return MoneyMovementReasonEnum.HopperPayout;
                case MoneyMovementReason.HopperFill:
                    return MoneyMovementReasonEnum.HopperFill;
                case MoneyMovementReason.HopperRemoval:
                    return MoneyMovementReasonEnum.HopperRemoval;
                case MoneyMovementReason.HopperInsertion:
                    return MoneyMovementReasonEnum.HopperInsertion;
                case MoneyMovementReason.HopperDifference:
                    return MoneyMovementReasonEnum.HopperDifference;
                case MoneyMovementReason.CoinCashboxCorrection:
                    return MoneyMovementReasonEnum.CoinCashboxCorrection;
                case MoneyMovementReason.CoinCashboxRemoval:
                    return MoneyMovementReasonEnum.CoinCashboxRemoval;
                case MoneyMovementReason.BanknoteCashboxCorrection:
                    return MoneyMovementReasonEnum.BanknoteCashboxCorrection;
                case MoneyMovementReason.BanknoteCashboxRemoval:
                    return MoneyMovementReasonEnum.BanknoteCashboxRemoval;
                case MoneyMovementReason.BillToBillPayout:
                    return MoneyMovementReasonEnum.BillToBillPayout;
                case MoneyMovementReason.BillToBillFill:
                    return MoneyMovementReasonEnum.BillToBillFill;
                case MoneyMovementReason.BillToBillDifference:
                    return MoneyMovementReasonEnum.BillToBillDifference;
                case MoneyMovementReason.BillToBillCassetteRemoval:
                    return MoneyMovementReasonEnum.BillToBillCassetteRemoval;
                case MoneyMovementReason.FujitsuCorrection:
                    return MoneyMovementReasonEnum.FujitsuCorrection;
                case MoneyMovementReason.FujitsuPayout:
                    return MoneyMovementReasonEnum.FujitsuPayout;
                case MoneyMovementReason.FujitsuCassetteInsertion:
                    return MoneyMovementReasonEnum.FujitsuCassetteInsertion;
                case MoneyMovementReason.FujitsuCassetteRemoval:
                    return MoneyMovementReasonEnum.FujitsuCassetteRemoval;
                case MoneyMovementReason.FujitsuRejectboxRemoval:
                    return MoneyMovementReasonEnum.FujitsuRejectboxRemoval;
                case MoneyMovementReason.FujitsuDifference:
                    return MoneyMovementReasonEnum.FujitsuDifference;
                case MoneyMovementReason.TestInPayment:
                    return MoneyMovementReasonEnum.TestInpayment;
                case MoneyMovementReason.TestOutPayment:
                    return MoneyMovementReasonEnum.TestOutpayment;
                case MoneyMovementReason.ExchangeRateDifference:
                    return MoneyMovementReasonEnum.ExchangeRateDifference;
                case MoneyMovementReason.Other:
                    return MoneyMovementReasonEnum.Other;
            }
            throw new ArgumentOutOfRangeException("reason");
        }
    }

    internal sealed class CashContainerCodeEnumHelper {
        internal static CashContainerCode Convert(string code) {
            return (CashContainerCode)Enum.Parse(typeof(CashContainerCode), code, true);
        }

        internal static string Convert(CashContainerCode code) {
            return code.ToString("G");
        }
    }


    internal sealed class MoneyLevelSourceEnumHelper {
        internal static MoneyLevelSource Convert(MoneyLevelSourceEnum source) {
            switch(source) {
                case MoneyLevelSourceEnum.Cashier:
                    return MoneyLevelSource.Cashier;
                case MoneyLevelSourceEnum.PointOfSale:
                    return MoneyLevelSource.PointOfSale;
                case MoneyLevelSourceEnum.Server:
                    return MoneyLevelSource.Server;
                case MoneyLevelSourceEnum.Administrator:
                    return MoneyLevelSource.Administrator;
            }
            throw new ArgumentOutOfRangeException("source");
        }

        internal static MoneyLevelSourceEnum Convert(MoneyLevelSource source) {
            switch(source) {
                case MoneyLevelSource.Cashier:
                    return MoneyLevelSourceEnum.Cashier;
                case MoneyLevelSource.PointOfSale:
                    return MoneyLevelSourceEnum.PointOfSale;
                case MoneyLevelSource.Server:
                    return MoneyLevelSourceEnum.Server;
                case MoneyLevelSource.Administrator:
                    return MoneyLevelSourceEnum.Administrator;
            }
            throw new ArgumentOutOfRangeException("source");
        }
    }


    internal sealed class ShiftStatusEnumHelper {
        internal static ShiftStatusEnum Convert(TorvoZo.Oss.PaymentShifts.ShiftStatusEnum status) {
            switch(status) {
                case TorvoZo.Oss.PaymentShifts.ShiftStatusEnum.Open:
                    return ShiftStatusEnum.Open;
                case TorvoZo.Oss.PaymentShifts.ShiftStatusEnum.Closed:
                    return ShiftStatusEnum.Closed;
                case TorvoZo.Oss.PaymentShifts.ShiftStatusEnum.Paused:
                    return ShiftStatusEnum.Paused;
                case TorvoZo.Oss.PaymentShifts.ShiftStatusEnum.Validated:
                    return ShiftStatusEnum.Validated;
            }
            throw new ArgumentOutOfRangeException("status");
        }

        internal static TorvoZo.Oss.PaymentShifts.ShiftStatusEnum Convert(ShiftStatusEnum status) {
            switch(status) {
                case ShiftStatusEnum.Open:
                    return TorvoZo.Oss.PaymentShifts.ShiftStatusEnum.Open;
                case ShiftStatusEnum.Closed:
                    return TorvoZo.Oss.PaymentShifts.ShiftStatusEnum.Closed;
                case ShiftStatusEnum.Paused:
                    return TorvoZo.Oss.PaymentShifts.ShiftStatusEnum.Paused;
                case ShiftStatusEnum.Validated:
                    return TorvoZo.Oss.PaymentShifts.ShiftStatusEnum.Validated;
            }
            throw new ArgumentOutOfRangeException("status");
        }
    }


    internal sealed class DenominationTypeEnumHelper {
        internal static DenominationTypes Convert(DenominationTypeEnum type) {
            switch(type) {
                case DenominationTypeEnum.Banknote:
                    return DenominationTypes.Banknote;
                case DenominationTypeEnum.Coin:
                    return DenominationTypes.Coin;
                case DenominationTypeEnum.Token:
                    return DenominationTypes.Token;
            }
            throw new ArgumentOutOfRangeException("type");
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.example/dta/payment/v2/identification")]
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
    }
    
    internal class MagnetCodingTypeHelper {
        private MagnetCodingTypeHelper() {}

        internal static ulong Convert(MagnetRecordingType recordingType) {
            return (ulong)recordingType;
        }

        internal static MagnetRecordingType Convert(ulong codingType) {
            return (MagnetRecordingType)codingType;
        }
    }

    internal sealed class BarcodeSymbologyHelper {
        internal static BarcodeSymbologyEnum Convert(BarcodeSymbology type) {
            var returnType = BarcodeSymbologyEnum.Other;
            switch(type) {
                case BarcodeSymbology.Standard_2Of5:
                    returnType = BarcodeSymbologyEnum.Standard_2Of5;
                    break;
                case BarcodeSymbology.Interleaved_2Of5:
                    returnType = BarcodeSymbologyEnum.Interleaved_2Of5;
                    break;
                case BarcodeSymbology.Code_39:
                    returnType = BarcodeSymbologyEnum.Code_39;
                    break;
                case BarcodeSymbology.Code_93:
                    returnType = BarcodeSymbologyEnum.Code_93;
                    break;
                case BarcodeSymbology.Code_128:
                    returnType = BarcodeSymbologyEnum.Code_128;
                    break;
                case BarcodeSymbology.EAN:
                    returnType = BarcodeSymbologyEnum.EAN;
                    break;
                case BarcodeSymbology.UPC:
                    returnType = BarcodeSymbologyEnum.UPC;
                    break;
                case BarcodeSymbology.MSI:
                    returnType = BarcodeSymbologyEnum.MSI;
                    break;
                case BarcodeSymbology.DataMatrix_2D:
                    returnType = BarcodeSymbologyEnum.DataMatrix_2D;
                    break;
                case BarcodeSymbology.Unknown:
                    returnType = BarcodeSymbologyEnum.Other;
                    break;
            }
            return returnType;
        }

        internal static BarcodeSymbology Convert(BarcodeSymbologyEnum type) {
            var returnType = BarcodeSymbology.Unknown;
            switch(type) {
                case BarcodeSymbologyEnum.Standard_2Of5:
                    returnType = BarcodeSymbology.Standard_2Of5;
                    break;
                case BarcodeSymbologyEnum.Interleaved_2Of5:
                    returnType = BarcodeSymbology.Interleaved_2Of5;
                    break;
                case BarcodeSymbologyEnum.Code_39:
                    returnType = BarcodeSymbology.Code_39;
                    break;
                case BarcodeSymbologyEnum.Code_93:
                    returnType = BarcodeSymbology.Code_93;
                    break;
                case BarcodeSymbologyEnum.Code_128:
                    returnType = BarcodeSymbology.Code_128;
                    break;
                case BarcodeSymbologyEnum.EAN:
                    returnType = BarcodeSymbology.EAN;
                    break;
                case BarcodeSymbologyEnum.UPC:
                    returnType = BarcodeSymbology.UPC;
                    break;
                case BarcodeSymbologyEnum.MSI:
                    returnType = BarcodeSymbology.MSI;
                    break;
                case BarcodeSymbologyEnum.DataMatrix_2D:
                    returnType = BarcodeSymbology.DataMatrix_2D;
                    break;
                case BarcodeSymbologyEnum.Other:
                    returnType = BarcodeSymbology.Unknown;
                    break;
            }
            return returnType;
        }
    }

    internal class MoneyConverter {
        internal static Money Convert(TorvoZo.Common.Financial.Money money) {
            var moneyType = (Money)null;
            if(money != TorvoZo.Common.Financial.Money.Zero) {
                moneyType = new Money {Amount = money.Amount, CurrencyCode = GetCurrencyCode(money.Currency)};
            }
            return moneyType;
        }

        internal static TorvoZo.Common.Financial.Money Convert(Money money) {
            var conMoney = TorvoZo.Common.Financial.Money.Zero;
            if(money != null) {
                conMoney = new TorvoZo.Common.Financial.Money(money.Amount, GetCurrencyCode(money.CurrencyCode));
            }
            return conMoney;
        }

        internal static CurrencyCodeEnum GetCurrencyCode(TorvoZo.Common.Financial.Currency currency) {
            return (CurrencyCodeEnum) Enum.Parse(typeof (CurrencyCodeEnum), currency.ISOTextCode);
        }

        internal static CurrencyCodeEnum GetCurrencyCode(string currencyCode) {
            return (CurrencyCodeEnum) Enum.Parse(typeof (CurrencyCodeEnum), currencyCode);
        }

        internal static string GetCurrencyCode(CurrencyCodeEnum currencyCode) {
            return currencyCode.ToString();
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.example/dta/payment/v2/common")]
    public enum ActiveFilterEnum {
        All,
        Active,
        Inactive,
    }

    internal sealed class ActiveFilterEnumHelper {

        internal static ActiveFilterEnum Convert(TorvoZo.Oss.Common.ActiveFilter filter) {
            switch(filter) {
                case TorvoZo.Oss.Common.ActiveFilter.All:
                    return ActiveFilterEnum.All;
                case TorvoZo.Oss.Common.ActiveFilter.Active:
                    return ActiveFilterEnum.Active;
                case TorvoZo.Oss.Common.ActiveFilter.Inactive:
                    return ActiveFilterEnum.Inactive;
            }
            throw new ArgumentOutOfRangeException("filter");
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.example/dta/payment/v2/common")]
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
}

namespace TorvoZo.Oss.PaymentShiftServices {
    internal enum TransactionElementType {
        Payment,
        PaymentItem,
    }
}
