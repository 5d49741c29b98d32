using System;
using System.Linq;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data entry for some straight forward calls to the server.
    /// </summary>
    [Serializable]
    public class ContinueShiftOfflineDataEntry : OfflineDataEntry
    {
        /// <summary>
        /// The timestamp and flag are fixed at construction and have no setters, so only ShiftId
        /// can change after the entry is queued.
        /// </summary>
        private DateTime _continueTimestamp;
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

        public DateTime ContinueTimestamp
        {
            get { return _continueTimestamp; }
        }

        public bool ConsiderServerTimeCorrection
        {
            get { return _considerServerTimeCorrection; }
        }

        /// <summary>
        /// ShiftId is not validated here; an empty Guid is accepted and stored as given.
        /// </summary>
        public ContinueShiftOfflineDataEntry(Guid shiftId, DateTime continueTimestamp, bool considerServerTimeCorrection)
        {
            ShiftId = shiftId;
            _continueTimestamp = continueTimestamp;
            _considerServerTimeCorrection = considerServerTimeCorrection;
        }
    }
}
