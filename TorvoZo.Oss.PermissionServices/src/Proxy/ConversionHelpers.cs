using System;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.PermissionServices.Proxy
{
    /// <summary>
    /// Converts between the magnet coding type of the data carriers and the service's number.
    /// </summary>
    internal static class MagnetCodingTypeHelper
    {
        internal static ulong Convert(MagnetRecordingType recordingType)
        {
            return (ulong)recordingType;
        }

        internal static MagnetRecordingType Convert(ulong codingType)
        {
            return (MagnetRecordingType)codingType;
        }
    }

    /// <summary>
    /// Converts the read direction of a barcode layer to the service's BarcodeDirectionEnum.
    /// </summary>
    internal static class BarcodeDirectionHelper
    {
        internal static BarcodeDirectionEnum Convert(BarcodeDirection direction)
        {
            switch (direction)
            {
                case BarcodeDirection.RightToLeft: return BarcodeDirectionEnum.RightToLeft;
                case BarcodeDirection.BottomToTop: return BarcodeDirectionEnum.BottomToTop;
                case BarcodeDirection.TopToBottom: return BarcodeDirectionEnum.TopToBottom;
                default: return BarcodeDirectionEnum.LeftToRight;
            }
        }
    }

    /// <summary>
    /// Converts the read side of a barcode layer to the service's TicketSideEnum.
    /// </summary>
    internal static class BarcodeTicketSideHelper
    {
        internal static TicketSideEnum Convert(TicketSide side)
        {
            switch (side)
            {
                case TicketSide.Front: return TicketSideEnum.Front;
                case TicketSide.Back: return TicketSideEnum.Back;
                default: return TicketSideEnum.Unknown;
            }
        }
    }

    /// <summary>
    /// Converts between the barcode symbology of the identifications and the service's
    /// BarcodeSymbologyEnum, which name the same symbologies; Unknown and Other meet each other.
    /// </summary>
    internal static class BarcodeSymbologyHelper
    {
        internal static BarcodeSymbologyEnum Convert(BarcodeSymbology type)
        {
            BarcodeSymbologyEnum result;
            return Enum.TryParse(type.ToString(), out result) ? result : BarcodeSymbologyEnum.Other;
        }

        internal static BarcodeSymbology Convert(BarcodeSymbologyEnum type)
        {
            BarcodeSymbology result;
            return Enum.TryParse(type.ToString(), out result) ? result : BarcodeSymbology.Unknown;
        }
    }
}
