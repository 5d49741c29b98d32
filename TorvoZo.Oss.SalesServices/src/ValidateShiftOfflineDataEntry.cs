using System;
using System.Linq;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data entry for some straight forward calls to the server.
    /// </summary>
    [Serializable]
    public class ValidateShiftOfflineDataEntry : OfflineDataEntry
    {
        /// <summary>
        /// The timestamp and flag are fixed at construction; only ShiftId stays writable so a
        /// server shift id can be set later.
        /// </summary>
        private DateTime _vaidationTimestamp;
        private bool _considerServerTimeCorrection;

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

        public DateTime ValidationTimestamp
        {
            get { return _vaidationTimestamp; }
        }

        public bool ConsiderServerTimeCorrection
        {
            get { return _considerServerTimeCorrection; }
        }

        /// <summary>
        /// Neither the shift id nor the timestamp is checked; the values are stored exactly as
        /// passed.
        /// </summary>
        public ValidateShiftOfflineDataEntry(Guid shiftId, DateTime validationTimestamp, bool considerServerTimeCorrection)
        {
            ShiftId = shiftId;
            _vaidationTimestamp = validationTimestamp;
            _considerServerTimeCorrection = considerServerTimeCorrection;
        }
    }
}
