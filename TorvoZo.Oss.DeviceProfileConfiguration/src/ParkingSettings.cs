/*
 * Parking sales settings: the parking catalog and product, whether license plate entry is offered,
 * and whether the payment barcode is turned off.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
	public class ParkingSettings
    {
        #region Public Properties
        public Guid? Id { get; set; }
        public Guid ParkingCatalogId { get; set; }
        public Guid ParkingProductId { get; set; }
        public bool DeactivatePaymentBarcode { get; set; }
        public bool EnableLicensePlateEntry { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// The flags arrive as license plate entry first and payment barcode second, which is the
        /// reverse of the declaration order. Both are bool, so swapping them still compiles.
        /// </summary>
        public ParkingSettings(Guid parkingCatalogId, Guid parkingProductId, bool enableLicensePlateEntry, bool deactivatePaymentBarcode)
        {
            ParkingCatalogId = parkingCatalogId;
            ParkingProductId = parkingProductId;
            EnableLicensePlateEntry = enableLicensePlateEntry;
            DeactivatePaymentBarcode = deactivatePaymentBarcode;
        }

        /// <summary>
        /// Leaves both ids as the empty Guid and both flags false.
        /// </summary>
        public ParkingSettings() { }
        #endregion
    }
}
