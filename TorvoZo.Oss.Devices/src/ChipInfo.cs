// Classification of chip ids, which the first commit calls but does not hold; written from its
// callers and the ChipId values (TorvoZo.Oss.Common.Identifications.ChipId).
using System;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Which antenna frequency and chip family a chip id stands for.
    /// </summary>
    public static class ChipInfo
    {
        /// <summary>
        /// The ChipId of a chip id number (a contractor's supported chip ids, the device numbers);
        /// NCIP for a number ChipId does not name.
        /// </summary>
        public static ChipId Convert(uint chipId)
        {
            if (chipId <= int.MaxValue && Enum.IsDefined(typeof(ChipId), (int)chipId))
            {
                return (ChipId)chipId;
            }
            return ChipId.NCIP;
        }

        /// <summary>
        /// The 125 kHz keycards (E5535, V4050 and the Laks and Swatch V4050 carriers).
        /// </summary>
        public static bool Is125kHz(ChipId chipId)
        {
            switch (chipId)
            {
                case ChipId.KeycardE5535RW:
                case ChipId.KeycardV4050:
                case ChipId.LaksV4050:
                case ChipId.SwatchV4050:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// ISO 14443 A chips of the Mifare family.
        /// </summary>
        public static bool IsIso14443AMifare(uint chipId)
        {
            ChipId id = (ChipId)chipId;
            return id == ChipId.Iso14443AMifare || id == ChipId.Mifare;
        }
    }
}
