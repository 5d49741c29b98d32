// The Co460 coder kernel (the BaseDevice the Co460 service object drives), which the first
// commit uses but does not hold: written from its callers (members used only). Its types and
// the logic the callers rest on are real; the coder's command bytes are not in the first commit,
// so the commands that would go to the coder raise a DeviceException (DeviceErrorCode.Unsupported)
// instead of inventing a protocol.
using System;
using System.Collections.Generic;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    public partial class Co460
    {
        public enum BarcodeDirection
        {
            Horizontal = 0,
            Vertical = 1,
            LeftToRight = 2,
            RightToLeft = 3,
            TopToBottom = 4,
            BottomToTop = 5,
        }

        /// <summary>
        /// BarcodeFilter is a flag set: UseInfrared and IgnoreFixedBarcodeLength combine freely,
        /// and Configuration carries them that way.
        /// </summary>
        [Flags]
        public enum BarcodeFilter
        {
            None = 0x0,
            UseInfrared = 0x1,
            IgnoreFixedBarcodeLength = 0x2,
        }

        [Flags]
        public enum BitmapAttributes
        {
            None = 0x0,
        }

        public enum CardStatus
        {
            NoCard = 0,
        }

        /// <summary>
        /// CardPositions treats both Unknown and NoCard as no ticket; any other value counts as a
        /// ticket.
        /// </summary>
        public enum CardType
        {
            Unknown = 0,
            NoCard = 1,
        }

        public enum CleanOutOptions
        {
            MainTicketPathOnly = 0,
            AllTickets = 1,
        }

        public enum Co460ConfigType
        {
            OEMCoder = 0,
            ParkCoder = 1,
        }

        public enum CodingErrorOption
        {
            NoCheck = 0,
            StayInPosition = 1,
        }

        /// <summary>
        /// These are flags for WriteCard and are combined with |, each option on its own bit.
        /// </summary>
        [Flags]
        public enum CodingOptions
        {
            None = 0x0,
            PrepareNextCard = 0x1,
            CutOneCard = 0x2,
            CutTwoCards = 0x4,
            KeepBuffer = 0x8,
            TrwClear = 0x10,
            TrwMetamorphose = 0x20,
        }

        public enum ComponentId
        {
            KeycardStacker = 0,
        }

        public enum Error
        {
            NO_ERROR = 0,
            KEY_INTERNAL_ERROR = 1,
            KEY_EXTERNAL_ERROR = 2,
        }

        /// <summary>
        /// These are flags for SwitchHeating; the heating and fresh-air options are separate bits
        /// and can be switched in one call.
        /// </summary>
        [Flags]
        public enum HeatingOption
        {
            None = 0x0,
            Heating = 0x1,
            HeatingAutomatic = 0x2,
            FreshAirFan = 0x4,
            FreshAirAutomatic = 0x8,
        }

        public enum InputMode
        {
            InputTransportTimeout = 0,
        }

        [Flags]
        public enum InputStatus
        {
            None = 0x0,
            Input1 = 0x1,
        }

        public enum OutputMode
        {
            Closed = 0,
        }

        public enum OutputPort
        {
            Output1 = 0,
        }

        public enum PrintOptions
        {
            ClearBuffer = 0,
            KeepBuffer = 1,
            OverwriteBuffer = 2,
        }

        /// <summary>
        /// Barcode kinds take values 1 to 6 and magnetic formats 7 to 12, with Unknown as 0.
        /// </summary>
        public enum RecordingType
        {
            Unknown = 0,
            BarcodeCODE128 = 1,
            BarcodeCODE39 = 2,
            BarcodeEAN = 3,
            BarcodeI2of5 = 4,
            BarcodeI2of5L = 5,
            BarcodeQRCode = 6,
            MagneticIso = 7,
            MagneticSD440 = 8,
            MagneticSD450 = 9,
            MagneticSchlumberger = 10,
            MagneticFederalADP = 11,
            MagneticUSDrivingLicense = 12,
        }

        [Flags]
        public enum SensorFlags
        {
            None = 0x0,
            InternalBllAntenna = 0x1,
            ExternalBllAntenna = 0x2,
            CrossWiseBarcodeReader = 0x4,
            LengthWiseBarcodeReader = 0x8,
            MagneticReader = 0x10,
            MagneticHICO = 0x20,
            Waiti = 0x40,
            NoAntenna = 0x80,
            /// <summary>
            /// AllBllAntenna is 0x3. AllBarcodeReaders and AllBarcodeLasers have the same value,
            /// 0xC, so either name selects both barcode readers.
            /// </summary>
            AllBllAntenna = InternalBllAntenna | ExternalBllAntenna,
            AllBarcodeReaders = CrossWiseBarcodeReader | LengthWiseBarcodeReader,
            AllBarcodeLasers = CrossWiseBarcodeReader | LengthWiseBarcodeReader,
        }

        public enum TicketSide
        {
            Unknown = 0,
            Front = 1,
            Back = 2,
            Dontcare = 3,
        }

        /// <summary>
        /// These are flags for Transport; ExecuteBll4ActionWithTransport always passes None.
        /// </summary>
        [Flags]
        public enum TransportOptions
        {
            None = 0x0,
            PrepareNextCard = 0x1,
            CutOneCard = 0x2,
            FastRetract = 0x4,
        }

        /// <summary>
        /// ExecuteBll4ActionWithTransport moves tickets to Internal, runs the BLL4 action there and
        /// returns that position.
        /// </summary>
        public enum TransportPosition
        {
            Unknown = 0,
            Slot = 1,
            SlotEject = 2,
            ReadingHead = 3,
            Internal = 4,
            External = 5,
            ExternalRfidReadWritePosition = 6,
            ChipCardContactingPosition = 7,
            Leporello1 = 8,
            Leporello2 = 9,
            ParkPosition1 = 10,
            ParkPosition2 = 11,
            CardTower1 = 12,
            CardTower2 = 13,
            CardTower3 = 14,
            Retract = 15,
            NotUsed = 16,
        }

        public enum UserKbMode
        {
            Debounce10ms = 0,
        }

        [Flags]
        public enum UtilisationBits
        {
            None = 0x0,
            PrintHead = 0x1,
            MagnetHead1 = 0x2,
            MagnetHead2 = 0x4,
            BarcodeReader1 = 0x8,
            BarcodeReader2 = 0x10,
            BarcodeDiode1 = 0x20,
            BarcodeDiode2 = 0x40,
            BllAntennaIntern = 0x80,
            BllAntennaExtern = 0x100,
            Leporello1 = 0x200,
            Leporello2 = 0x400,
            ParkPosition1 = 0x800,
            ParkPosition2 = 0x1000,
            TicketTower1 = 0x2000,
            /// <summary>
            /// TicketTower3 is 0x6000, the TicketTower1 bit plus 0x4000. A flag test for
            /// TicketTower3 needs both bits, while a test for TicketTower1 also matches a
            /// TicketTower3 value.
            /// </summary>
            TicketTower3 = 0x6000,
            Cutter = 0x8000,
            Diverter = 0x10000,
            ValidationHoleDetector = 0x20000,
            /// <summary>
            /// AllKnownComponents is 0x3FFFF, every bit from PrintHead (0x1) up to
            /// ValidationHoleDetector (0x20000).
            /// </summary>
            AllKnownComponents = 0x3FFFF,
        }

        public enum ScannerLedPosition
        {
            Lengthwise = 0,
            Crosswise = 1,
        }

        public enum TicketMovementStep
        {
            Small = 0,
            Large = 1,
        }

        public enum DrawerState
        {
            Undefined = 0,
            Open = 1,
            Closed = 2,
        }

    }
}
