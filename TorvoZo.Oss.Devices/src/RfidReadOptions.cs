using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Specifies options applied by reading RFID.
    /// </summary>
    [Flags()]
    public enum RfidReadOptions
    {
        /// <summary>
        /// Do not use special options.
        /// </summary>
        None = 0,

        /// <summary>
        /// Use SAK to specify card type and optional resonse frame for activation.
        /// </summary>
        Iso14443AUidStandard = 0x0001,

        /// <summary>
        /// Use optional resonse frame for activation.
        /// </summary>
        FastMode2 = 0x0002,

        /// <summary>
        /// Only serial number has to be read.
        /// </summary>
        SerialNumberOnly = 0x0004,

        /// <summary>
        /// Reserved for future.
        /// </summary>
        Reserved_0x08 = 0x0008,

        /// <summary>
        /// Use OnCard compatibility mode to read proprietary security data. If chip type cannot be
        /// detected the command fails.
        /// </summary>
        OnCardCompatibility = 0x0010,

        /// <summary>
        /// Use optional field 'Legic Serial' to replace standard serial number.
        /// </summary>
        LegicSerialNumberOnly = 0x0020,

        /// <summary>
        /// Bits combine under Flags; SerialNumberOnly, LegicSerialNumberOnly,
        /// TransactionCounterOnly and ChipFlags each narrow what is read, so setting more than one
        /// of them asks for conflicting results. Reserved_0x08 stays listed to keep that bit from
        /// being reused. Values must match the device's bit positions.
        /// </summary>
        TransactionCounterOnly = 0x0040,

        /// <summary>
        /// Read just the chip flags (5 byte) independent from the standard
        /// record (35, 36 or 41 byte). Activation and selection will be done.
        /// </summary>
        ChipFlags = 0x0080,
    }
}
