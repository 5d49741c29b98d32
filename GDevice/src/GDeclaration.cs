namespace GDevice
{
    /// <summary>
    /// The declarations of the device library (a module of the first language: its enums are
    /// named GDeclaration.X).
    /// </summary>
    public static class GDeclaration
    {
        /// <summary>
        /// The state of a print request, as the driver reports it to the program.
        /// </summary>
        public enum ERequestStatus
        {
            Ok = 0,
            InProcess,
            Printing,
            EncodedOk,
            DeviceNotResponding,
            NotOkPrinterError,
            CommunicationFail,
            Comm_TimeOut_KDWIWF,
            HardwareFail,
            HW_PrintHeadFail,
            DeviceCoverOpen,
            NoMoreSupply,
            NoMoreRibbon,
            BadPaperSource,
            DataCarrierFail,
            KD_NotAval,
            KD_InitOrSmartFail,
            KD_NoKeycard,
            OtherRequestError,
        }

        /// <summary>
        /// The chip types of keycards (the key detectors' chip numbers).
        /// </summary>
        public enum EChipType
        {
            NoChip = 0,
            Mifare = 1,
            MifareDesfire = 2,
            Legic = 3,
            HitagProxy = 4,
            ICode = 5,
        }

        /// <summary>
        /// The printers and coders the drivers know.
        /// </summary>
        public enum EPrinterType
        {
            EVOLIS = 1,
            EvolisZX1,
            EvolisZX2Pro,
            KD_DUO,
            KD_GATE,
            KeyDetectorGate,
            MobileReader,
            KeyDetector,
            TicketReader,
            TicketReader010,
            TicketReaderStar,
        }

        /// <summary>
        /// What a monetic (stored value) request asks of the keycard.
        /// </summary>
        public enum ERTRequestMoneticType
        {
            RDMTOff = 0,
            RDMTRead = 1,
            WRMTWrite = 2,
            RDMTCancelTransaction = 3,
            ClearMonetic = 4,

            ReadMonetic = RDMTRead,
            WriteMonetic = WRMTWrite,
        }

        /// <summary>
        /// Where the card of a request is taken from.
        /// </summary>
        public enum EPaperSource
        {
            CardLeft = 0,
            CardRight,
            KeyCardLeft,
            KeyCardRight,
            ReWriteTicket,
            EPS_KeyCardFront,
            EPS_ContactLess,
        }

        /// <summary>
        /// The key detector beside a card printer: the older KD (KD Duo) or the KD Gate on the SIO line.
        /// </summary>
        public enum EEvoKDModel
        {
            EKDDuo = 0,
            EKDGate = 1,

            KD = EKDDuo,
            KDSIO = EKDGate,
        }

        /// <summary>
        /// The sections of the device drivers' message file.
        /// </summary>
        public enum EMessageSection
        {
            eMsgDataEvoSB = 2,
        }

        /// <summary>
        /// The writing direction of a field, in degrees.
        /// </summary>
        public enum EFieldWritingDirection
        {
            EFWD_Paysage = 0,
            EFWD_HautBas = 90,
            EFWD_Portrait = 180,
            EFWD_BasHaut = 270,
        }

        /// <summary>
        /// What a field of a print layout holds.
        /// </summary>
        public enum EFieldType
        {
            TextField = 0,
            BarcodeField,
            PictureField,
            MetaField,
            BinaryDataDisplay,
            EFT_AccessControlBarCode,
            KeyCardImageCardHolder,
            KeyCardSerialNumber,
            KeyCardSerialNumberPart0,
            KeyCardSerialNumberPart1,
            KeyCardSerialNumberPart2,
            KeyCardSerialNumberPart01,
            SERIALNUMBER,
        }
    }
}
