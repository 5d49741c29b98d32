using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This class is used to create "save receipt image" calls
    /// deferred until the device will be online.
    /// </summary>
    [Serializable]
    public class SaveReceiptImageOfflineDataEntry : OfflineDataEntry
    {
        public Guid OrderId { get; private set; }

        /// <summary>
        /// The image data of the receipt.
        /// </summary>
        public byte[] ReceiptImageData { get; private set; }

        /// <summary>
        /// Construct offline data entry with the given order id and receipt image data.
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="receiptImageData"></param>
        public SaveReceiptImageOfflineDataEntry(Guid orderId, byte[] receiptImageData)
        {
            // Only null is rejected; an empty image array is accepted. The array is stored by
            // reference and not copied.
            if (receiptImageData == null)
            {
                throw new ArgumentNullException("receiptImageData");
            }

            this.OrderId = orderId;
            this.ReceiptImageData = receiptImageData;
        }
    }
}
