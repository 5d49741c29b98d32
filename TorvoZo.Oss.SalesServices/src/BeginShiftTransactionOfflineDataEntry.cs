using System;
using System.Linq;


namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data entry for some straight forward calls to the server.
    /// </summary>
    [Serializable]
    public class BeginShiftTransactionOfflineDataEntry : OfflineDataEntry
    {
        // The shift was started offline at device.
        // When transferring and shift transactions and order data entries this shift id will be used
        // to set the shift id from the new shift delivered by the server.
        // The shift id from the new shift then will be used to transfer the data.
        //
        // When beginning a temporary shift transaction there is no valid shift id.
        // The temporary shift transaction will be attached to the shift.
        // When beginning a new shift transaction the shift transaction will be attached to the first available shift.
        // This avoids some internal errors.
        public Guid ShiftId { get; set; }

        public Guid ExternalId { get; private set; }

        public Guid PointOfSaleId { get; private set; }

        public Guid SalesChannelId { get; private set; }

        public String OfflineTransactionNumber { get; private set; }

        /// <summary>
        /// No argument is validated; the offline transaction number may be null or empty.
        /// </summary>
        public BeginShiftTransactionOfflineDataEntry(Guid shiftId, Guid externalId,
                                                     Guid pointOfSaleId, Guid salesChannelId,
                                                     string offlineTransactionNumber)
        {
            // shift id is set later, after begin shift call was return.
            // Currently the shift id is not extracted from order data entries.

            this.ShiftId = shiftId;
            // ExternalId and the other values below are fixed after construction, unlike ShiftId,
            // which remains settable.
            this.ExternalId = externalId;
            this.PointOfSaleId = pointOfSaleId;
            this.SalesChannelId = salesChannelId;
            this.OfflineTransactionNumber = offlineTransactionNumber;
        }
    }
}
