using System;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public enum FiscalTransactionType
    {
        /// <summary>
        /// Transaction that should be recorded by the device (real payments, there should be at least one payment).
        /// </summary>
        Standard = 0,

        /// <summary>
        /// Transaction for training purposes and that should not be recorded by the device.
        /// </summary>
        Training,

        /// <summary>
        /// Delivery note.
        /// </summary>
        DeliveryNote,

        /// <summary>
        /// Transaction that is not recorded by the device and normally only used for testing by the retailer.
        /// </summary>
        Test,

        /// <summary>
        /// Pre-paid transaction.
        /// </summary>
        PrePaid,
        
        /// <summary>
        /// Members after Standard are implicitly numbered. Inserting one would shift every
        /// following serialized value.
        /// </summary>
        Other
        
    }
}
