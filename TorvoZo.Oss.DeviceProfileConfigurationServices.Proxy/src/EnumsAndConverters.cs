namespace TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy {
    using System;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum ApmVendingReceiptEnum {

        /// <remarks/>
        NO_RECEIPT,

        /// <remarks/>
        USER_CAN_SELECT_RECEIPT,

        /// <remarks/>
        AUTOMATIC_RECEIPT,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum ApmVendingLockerProductionEnum {

        /// <remarks/>
        ONLY_SELL_WITH_OTHER_TICKET,

        /// <remarks/>
        SEPARATE_IF_NO_OTHER_TICKET,

        /// <remarks/>
        ALWAYS_SEPARATE_TICKET,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum ApmVendingReloadCardsEnum {

        /// <remarks/>
        RELOAD_VIA_CODER,

        /// <remarks/>
        RELOAD_VIA_RFID_POINT,

        /// <remarks/>
        RELOAD_VIA_CODER_OR_RFID_POINT,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v24/common")]
    public enum ApmTypeEnum {

        /// <remarks/>
        EasyCash,

        /// <remarks/>
        PowerCash,

        /// <remarks/>
        CreditCash,

        /// <remarks/>
        EasyTicketWallmount,

        /// <remarks/>
        EasyTicketReload,

        /// <remarks/>
        SmartCash,

        /// <remarks/>
        SlimCash,

        /// <remarks/>
        LiteCash,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum BarcodeSymbologyEnum {

        /// <remarks/>
        Standard_2Of5,

        /// <remarks/>
        Interleaved_2Of5,

        /// <remarks/>
        UPC,

        /// <remarks/>
        EAN,

        /// <remarks/>
        Pdf_417,

        /// <remarks/>
        Code_11,

        /// <remarks/>
        Code_39,

        /// <remarks/>
        Code_93,

        /// <remarks/>
        Code_128,

        /// <remarks/>
        Codabar,

        /// <remarks/>
        DataMatrix_2D,

        /// <remarks/>
        MSI,

        /// <remarks/>
        Plessey,

        /// <remarks/>
        RSS,

        /// <remarks/>
        QRCode,

        /// <remarks/>
        Maxicode,

        /// <remarks/>
        Telepen,

        /// <remarks/>
        Other,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum AccessSceneSignalLightEnum {

        /// <remarks/>
        Green,

        /// <remarks/>
        GreenFlash,

        /// <remarks/>
        Red,

        /// <remarks/>
        RedFlash,

        /// <remarks/>
        Yellow,

        /// <remarks/>
        YellowFlash,

        /// <remarks/>
        SynchronousFlash,

        /// <remarks/>
        AlternateFlash,

        /// <remarks/>
        Off,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum AreaContingentTypeEnum {

        /// <remarks/>
        Area,

        /// <remarks/>
        NonContingent,

        /// <remarks/>
        Contingent_1,

        /// <remarks/>
        Contingent_2,

        /// <remarks/>
        Contingent_3,

        /// <remarks/>
        Contingent_4,

        /// <remarks/>
        Contingent_5,

        /// <remarks/>
        Contingent_6,

        /// <remarks/>
        Contingent_7,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum AssignmentLevelEnum {

        /// <remarks/>
        Tenant,

        /// <remarks/>
        SalesChannel,

        /// <remarks/>
        Layout,

        /// <remarks/>
        Gate,

        /// <remarks/>
        Device,

        /// <remarks/>
        User,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum AdvertisingContentType {

        /// <remarks/>
        Image,

        /// <remarks/>
        Video,

        /// <remarks/>
        WebContent,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum AdvertisingElementDurationType {

        /// <remarks/>
        Infinite,

        /// <remarks/>
        Seconds,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum AdvertisingElementType {

        /// <remarks/>
        File,

        /// <remarks/>
        Url,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/profile/v28/deviceprofile")]
    public enum AdvertisingScreenType {

        /// <remarks/>
        FullScreen_Portrait_1080x1920,

        /// <remarks/>
        HalfScreen_Landscape_1080x810,

        /// <remarks/>
        FullScreen_Landscape_1024x768,
    }

    internal sealed class CashContainerCodeEnumHelper {
        public CashContainerCodeEnumHelper() {
        }

        internal static TorvoZo.Oss.Common.Apm.CashContainerCode Convert(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum cashContainerCodeEnum) {
            switch (cashContainerCodeEnum) {
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_BillToBill_Cassette1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_BillToBill_Cassette1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_BillToBill_Cassette2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_BillToBill_Cassette2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_BillToBill_Cassette3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_BillToBill_Cassette3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_BillToBill_BanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_BillToBill_BanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_Hopper1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_Hopper1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_Hopper2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_Hopper2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_Hopper3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_Hopper3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_Hopper4:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_Hopper4;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_Hopper5:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_Hopper5;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_Hopper6:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_Hopper6;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_CoinCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_CoinCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.EasyCash_BanknoteValidator_MeiBanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.EasyCash_BanknoteValidator_MeiBanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_Hopper1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_Hopper1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_Hopper2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_Hopper2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_Hopper3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_Hopper3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_Hopper4:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_Hopper4;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_CoinCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_CoinCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_FujitsuDispenser_Cassette1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_FujitsuDispenser_Cassette1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_FujitsuDispenser_Cassette2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_FujitsuDispenser_Cassette2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_FujitsuDispenser_Cassette3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_FujitsuDispenser_Cassette3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_FujitsuDispenser_RejectBox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_FujitsuDispenser_RejectBox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_BillToBill_Cassette1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_BillToBill_Cassette1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_BillToBill_Cassette2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_BillToBill_Cassette2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_BillToBill_Cassette3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_BillToBill_Cassette3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_BillToBill_BanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_BillToBill_BanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_BanknoteValidator_MeiBanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_BanknoteValidator_MeiBanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.PowerCash_BanknoteValidator_BnaBanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.PowerCash_BanknoteValidator_BnaBanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_extended_Hopper1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_extended_Hopper1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_extended_Hopper2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_extended_Hopper2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_extended_Hopper3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_extended_Hopper3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_extended_Hopper4:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_extended_Hopper4;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_extended_Hopper5:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_extended_Hopper5;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_extended_PayoutHopper1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_extended_PayoutHopper1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_extended_PayoutHopper2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_extended_PayoutHopper2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_extended_CoinCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_extended_CoinCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_BanknoteValidator_Bna6_BanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_BanknoteValidator_Bna6_BanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_BanknoteValidator_MeiScn83_BanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_BanknoteValidator_MeiScn83_BanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_BanknoteValidator_JcmIpro_BanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_BanknoteValidator_JcmIpro_BanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_Bnr_BanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_Bnr_BanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_Bnr_Cassette1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_Bnr_Cassette1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_Bnr_Cassette2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_Bnr_Cassette2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_Bnr_Cassette3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_Bnr_Cassette3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_Bnr_Cassette4:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_Bnr_Cassette4;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_Bnr_Loader:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_Bnr_Loader;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_Scr_BanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_Scr_BanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_Scr_Cassette1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_Scr_Cassette1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_Scr_Cassette2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_Scr_Cassette2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_Scr_Escrow:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_Scr_Escrow;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_JcmIproRc_BanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_JcmIproRc_BanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_JcmIproRc_Cassette1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_JcmIproRc_Cassette1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Recycler_JcmIproRc_Cassette2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Recycler_JcmIproRc_Cassette2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Fujitsu_Dispenser_Cassette1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Fujitsu_Dispenser_Cassette1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Fujitsu_Dispenser_Cassette2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Fujitsu_Dispenser_Cassette2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Fujitsu_Dispenser_Cassette3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Fujitsu_Dispenser_Cassette3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_Fujitsu_Dispenser_RejectBox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_Fujitsu_Dispenser_RejectBox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_standard_Hopper1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_standard_Hopper1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_standard_Hopper2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_standard_Hopper2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_standard_Hopper3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_standard_Hopper3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_standard_Hopper4:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_standard_Hopper4;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_standard_PayoutHopper1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_standard_PayoutHopper1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_standard_PayoutHopper2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_standard_PayoutHopper2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_standard_CoinCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_standard_CoinCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_bigMulticoin_Hopper1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_bigMulticoin_Hopper1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_bigMulticoin_Hopper2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_bigMulticoin_Hopper2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_bigMulticoin_Hopper3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_bigMulticoin_Hopper3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_bigMulticoin_Hopper4:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_bigMulticoin_Hopper4;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_bigMulticoin_PayoutHopper1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_bigMulticoin_PayoutHopper1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_bigMulticoin_PayoutHopper2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_bigMulticoin_PayoutHopper2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_bigMulticoin_CoinCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_bigMulticoin_CoinCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_big_Hopper1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_big_Hopper1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_big_Hopper2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_big_Hopper2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_big_Hopper3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_big_Hopper3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_big_PayoutHopper1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_big_PayoutHopper1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_big_PayoutHopper2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_big_PayoutHopper2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_big_CoinCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_big_CoinCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_BillToBill_BanknoteCashbox:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_BillToBill_BanknoteCashbox;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_BillToBill_Cassette1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_BillToBill_Cassette1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_BillToBill_Cassette2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_BillToBill_Cassette2;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_BillToBill_Cassette3:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_BillToBill_Cassette3;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_refund_PayoutHopper1:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_refund_PayoutHopper1;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CashContainerCodeEnum.SmartCash_refund_PayoutHopper2:
                    return TorvoZo.Oss.Common.Apm.CashContainerCode.SmartCash_refund_PayoutHopper2;
                default:
                    throw new System.ArgumentOutOfRangeException("code", "The specified CashContainerCodeEnum is not supported by the actual OSS-enum definition!");
            }
        }
    }

    internal sealed class ApmTypeEnumHelper {
        public ApmTypeEnumHelper() {
        }

        internal static TorvoZo.Oss.Common.Apm.ApmType Convert(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmTypeEnum apmTypeEnum) {
            switch (apmTypeEnum) {
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmTypeEnum.CreditCash:
                    return TorvoZo.Oss.Common.Apm.ApmType.CreditCash;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmTypeEnum.EasyCash:
                    return TorvoZo.Oss.Common.Apm.ApmType.EasyCash;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmTypeEnum.EasyTicketReload:
                    return TorvoZo.Oss.Common.Apm.ApmType.EasyTicketReload;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmTypeEnum.EasyTicketWallmount:
                    return TorvoZo.Oss.Common.Apm.ApmType.EasyTicketWallmount;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmTypeEnum.PowerCash:
                    return TorvoZo.Oss.Common.Apm.ApmType.PowerCash;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmTypeEnum.SmartCash:
                    return TorvoZo.Oss.Common.Apm.ApmType.SmartCash;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmTypeEnum.SlimCash:
                    return TorvoZo.Oss.Common.Apm.ApmType.SlimCash;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmTypeEnum.LiteCash:
                    return TorvoZo.Oss.Common.Apm.ApmType.LiteCash;
                default:
                    throw new System.ArgumentOutOfRangeException("code", "The specified ApmTypeEnum is not supported by the actual OSS-enum definition!");
            }
        }
    }

    internal sealed class DenominationTypeEnumHelper {
        public DenominationTypeEnumHelper() {
        }

        internal static TorvoZo.Common.Financial.Denomination.DenominationTypes Convert(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.DenominationTypeEnum type) {
            switch (type) {
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.DenominationTypeEnum.Banknote:
                    return TorvoZo.Common.Financial.Denomination.DenominationTypes.Banknote;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.DenominationTypeEnum.Coin:
                    return TorvoZo.Common.Financial.Denomination.DenominationTypes.Coin;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.DenominationTypeEnum.Token:
                    return TorvoZo.Common.Financial.Denomination.DenominationTypes.Token;
                default:
                    throw new System.ArgumentOutOfRangeException("type");
            }
        }

        internal static TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.DenominationTypeEnum Convert(TorvoZo.Common.Financial.Denomination.DenominationTypes type) {
            switch (type) {
                case TorvoZo.Common.Financial.Denomination.DenominationTypes.Banknote:
                    return TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.DenominationTypeEnum.Banknote;
                case TorvoZo.Common.Financial.Denomination.DenominationTypes.Coin:
                    return TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.DenominationTypeEnum.Coin;
                case TorvoZo.Common.Financial.Denomination.DenominationTypes.Token:
                    return TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.DenominationTypeEnum.Token;
                default:
                    throw new System.ArgumentOutOfRangeException("type");
            }
        }
    }

    internal sealed class LanguageCodeHelper {
        public LanguageCodeHelper() {
        }

        internal static TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.LanguageCodeEnum Convert(TorvoZo.Oss.Common.LanguageCode languageCode) {
            var code = languageCode.ToString();
            if (code.Length > 2) {
                code = code.Replace('-', '_');
            }
            code = code.Substring(0, 1).ToLowerInvariant() + code.Substring(1);
            return (TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.LanguageCodeEnum)System.Enum.Parse(typeof(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.LanguageCodeEnum), code, true);
        }

        internal static TorvoZo.Oss.Common.LanguageCode Convert(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.LanguageCodeEnum languageCode) {
            var code = languageCode.ToString();
            if (code.Length > 2) {
                code = code.Replace('-', '_');
            }
            var result = TorvoZo.Oss.Common.LanguageCode.En;
            try {
                result = (TorvoZo.Oss.Common.LanguageCode)System.Enum.Parse(typeof(TorvoZo.Oss.Common.LanguageCode), code, true);
            } catch (System.Exception) {
                try {
                    result = (TorvoZo.Oss.Common.LanguageCode)System.Enum.Parse(typeof(TorvoZo.Oss.Common.LanguageCode), code.Substring(0, 2), true);
                } catch (System.Exception) {
                    result = TorvoZo.Oss.Common.LanguageCode.En;
                }
            }
            return result;
        }
    }

    internal class MoneyConverter {
        public MoneyConverter() {
        }

        internal static TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.Money Convert(TorvoZo.Common.Financial.Money money) {
            TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.Money result = null;
            if (money != TorvoZo.Common.Financial.Money.Zero) {
                result = new TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.Money();
                result.Amount = money.Amount;
                result.CurrencyCode = TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.MoneyConverter.GetCurrencyCode(money.Currency);
            }
            return result;
        }

        internal static TorvoZo.Common.Financial.Money Convert(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.Money money) {
            var result = TorvoZo.Common.Financial.Money.Zero;
            if (money != null) {
                result = new TorvoZo.Common.Financial.Money(money.Amount, TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.MoneyConverter.GetCurrencyCode(money.CurrencyCode));
            }
            return result;
        }

        internal static TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum GetCurrencyCode(TorvoZo.Common.Financial.Currency currency) {
            return (TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum)System.Enum.Parse(typeof(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum), currency.ISOTextCode, true);
        }

        internal static TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum GetCurrencyCode(string currencyCode) {
            return (TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum)System.Enum.Parse(typeof(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum), currencyCode, true);
        }

        internal static string GetCurrencyCode(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum currencyCode) {
            return currencyCode.ToString();
        }
    }

    internal class CurrencyCodeConverter {
        public CurrencyCodeConverter() {
        }

        internal static TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum Convert(TorvoZo.Common.Financial.Currency currency) {
            return (TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum)System.Enum.Parse(typeof(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum), currency.ISOTextCode);
        }

        internal static TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum Convert(string code) {
            return (TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum)System.Enum.Parse(typeof(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum), code, true);
        }

        internal static string Convert(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.CurrencyCodeEnum currencyCode) {
            return currencyCode.ToString();
        }
    }

    public class ColorConverter {
        public ColorConverter() {
        }

        internal static TorvoZo.Oss.Common.Apm.VmColor Convert(int color) {
            return new TorvoZo.Oss.Common.Apm.VmColor("-", ((byte)((color & 16711680) >> 16)), ((byte)((color & 65280) >> 8)), ((byte)(color & 255)), (byte)255, TorvoZo.Oss.Common.Apm.VmColorUsage.Both);
        }
    }

    internal class LockerProductionTypeConverter {
        public LockerProductionTypeConverter() {
        }

        internal static TorvoZo.Oss.DeviceProfileConfiguration.LockerProductionType Convert(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingLockerProductionEnum type) {
            var result = TorvoZo.Oss.DeviceProfileConfiguration.LockerProductionType.AlwaysSeperateTicket;
            switch (type) {
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingLockerProductionEnum.ONLY_SELL_WITH_OTHER_TICKET:
                    result = TorvoZo.Oss.DeviceProfileConfiguration.LockerProductionType.OnlySellWithOtherTicket;
                    break;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingLockerProductionEnum.SEPARATE_IF_NO_OTHER_TICKET:
                    result = TorvoZo.Oss.DeviceProfileConfiguration.LockerProductionType.SeperateIfNoOtherTicket;
                    break;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingLockerProductionEnum.ALWAYS_SEPARATE_TICKET:
                    result = TorvoZo.Oss.DeviceProfileConfiguration.LockerProductionType.AlwaysSeperateTicket;
                    break;
            }
            return result;
        }
    }

    internal class ReceiptTypeConverter {
        public ReceiptTypeConverter() {
        }

        internal static TorvoZo.Oss.DeviceProfileConfiguration.ApmReceiptType Convert(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingReceiptEnum receiptType) {
            var result = TorvoZo.Oss.DeviceProfileConfiguration.ApmReceiptType.NoReceipt;
            switch (receiptType) {
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingReceiptEnum.NO_RECEIPT:
                    result = TorvoZo.Oss.DeviceProfileConfiguration.ApmReceiptType.NoReceipt;
                    break;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingReceiptEnum.AUTOMATIC_RECEIPT:
                    result = TorvoZo.Oss.DeviceProfileConfiguration.ApmReceiptType.AutomaticReceipt;
                    break;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingReceiptEnum.USER_CAN_SELECT_RECEIPT:
                    result = TorvoZo.Oss.DeviceProfileConfiguration.ApmReceiptType.UserCanSelectReceipt;
                    break;
            }
            return result;
        }
    }

    internal class ReloadCardsTypeCoverter {
        public ReloadCardsTypeCoverter() {
        }

        internal static TorvoZo.Oss.DeviceProfileConfiguration.ApmReloadCardsType Convert(TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingReloadCardsEnum reloadCardsType) {
            var result = TorvoZo.Oss.DeviceProfileConfiguration.ApmReloadCardsType.ReloadViaCoder;
            switch (reloadCardsType) {
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingReloadCardsEnum.RELOAD_VIA_CODER:
                    result = TorvoZo.Oss.DeviceProfileConfiguration.ApmReloadCardsType.ReloadViaCoder;
                    break;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingReloadCardsEnum.RELOAD_VIA_RFID_POINT:
                    result = TorvoZo.Oss.DeviceProfileConfiguration.ApmReloadCardsType.ReloadViaRfidPoint;
                    break;
                case TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy.ApmVendingReloadCardsEnum.RELOAD_VIA_CODER_OR_RFID_POINT:
                    result = TorvoZo.Oss.DeviceProfileConfiguration.ApmReloadCardsType.ReloadViaCoderOrRfidPoint;
                    break;
            }
            return result;
        }
    }

    internal class TimeConverter {
        public TimeConverter() {
        }

        internal static System.DateTime ConvertTimeFromService(System.DateTime dateTime) {
            if (dateTime.Kind != System.DateTimeKind.Unspecified) {
                return dateTime.ToLocalTime();
            }
            return dateTime;
        }

        internal static System.DateTime ConvertTimeToService(System.DateTime dateTime) {
            return System.DateTime.SpecifyKind(dateTime, System.DateTimeKind.Local);
        }
    }
}
