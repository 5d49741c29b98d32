using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Represents parameters to use for last money level search.
    /// </summary>
    [Serializable]
    public class LastMoneyLevelSearchCriteria : DcmSearchCriteriaBase
    {
        /// <summary>
        /// Every criterion is nullable; null leaves that criterion out of the search.
        /// </summary>
        private Guid? _shiftId;
        private Guid? _pointOfSaleId;        
        private Guid? _userId;
        private MoneyLevelSource? _source;

        /// <summary>
        /// Gets or sets the ID of the shift for which to search, or 'null' if 
        /// the shift's ID should not be considered.
        /// </summary>
        public Guid? ShiftId
        {
            get { return _shiftId; }
            set { _shiftId = value; }
        }

        /// <summary>
        /// Gets or sets ID of the point of sale for which to search, or null for all points of sale 
        /// hosted by the server.
        /// </summary>
        public Guid? PointOfSaleId
        {
            get { return _pointOfSaleId; }
            // Unlike CreditNoteSearchCriteria, null can be assigned here to clear the point of
            // sale filter.
            set { _pointOfSaleId = value; }
        }
        
        /// <summary>
        /// Gets or set the ID of the user for which to search, or 'null' 
        /// if the user ID should not be considered.
        /// </summary>
        public Guid? UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// Gets or sets the source of the money level item to be searched for, 
        /// or null if the source should not be considered.
        /// </summary>
        public MoneyLevelSource? Source
        {
            get { return _source; }
            set { _source = value; }
        }
    }
}
