// Codes of the device protocols that the first commit uses but does not hold; written from their
// callers. Where the first commit gives no value (the devices' own codes), the members are numbered
// in order of use; the devices themselves are not in the first commit.
using System;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.Devices
{
    /// <summary>ASCII control codes that frame BLL4 messages.</summary>
    public enum Bll4ControlCode : byte
    {
        EndOfTransmission = 0x04,
        LineFeed = 0x0A,
        CarriageReturn = 0x0D,
        Unitseparator = 0x1F,
    }

    /// <summary>Kind of a Cox70Tx status reply (the additional code of its error number).</summary>
    public enum Cox70TxResponseType
    {
        Message = 0,
        NoTicket = 1,
        MechanicalError = 2,
        OtherError = 3,
    }

    /// <summary>Lamps of the mobile reader gate's keyboard.</summary>
    [Flags]
    public enum LedState : byte
    {
        Green = 0x01,
        Yellow = 0x02,
        Red = 0x04,
    }

    /// <summary>Messages of the mobile reader gate.</summary>
    public static class MobilityMessageBase
    {
        public enum MsgTypes : byte
        {
            LEDEvent = 0,
        }
    }

    /// <summary>Barcode types of the OPOS printers.</summary>
    public enum OposBarcodeType : byte
    {
        Barcode128B = 0,
    }

    /// <summary>Errors the Evolis printers report.</summary>
    public enum EvolisPrinterError
    {
        Undefined = 0,
        FEEDER_EMPTY = 1,
        CARD_JAM = 2,
    }

    /// <summary>An error reported by an Evolis printer.</summary>
    [Serializable]
    public class EvolisPrinterException : DeviceException
    {
        public EvolisPrinterException()
        {
        }

        public EvolisPrinterException(EvolisPrinterError error)
            : base("Evolis printer error: " + error)
        {
            EvolisPrinterError = error;
        }

        protected EvolisPrinterException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public EvolisPrinterError EvolisPrinterError { get; private set; }
    }
}
