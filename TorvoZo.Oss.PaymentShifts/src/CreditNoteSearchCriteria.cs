using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Represents parameters to use for credit note search.
    /// </summary>
    [Serializable]
    public class CreditNoteSearchCriteria : DcmSearchCriteriaBase
    {
        private string _ticketId;
        /// <summary>
        /// A nullable point of sale lets the search leave it out.
        /// </summary>
        private Guid? _pointOfSaleId;
        /// <summary>
        /// Null means the open amount is not used as a filter.
        /// </summary>
        private bool? _onlyWithOpenAmount;
        private DateTime? _fromTimestamp;
        private DateTime? _toTimestamp;


        /// <summary>
        /// Gets or sets ticket ID.
        /// </summary>
        public string TicketId
        {
            get { return _ticketId; }
            set { _ticketId = value; }
        }

        /// <summary>
        /// Gets or sets point of sale ID.
        /// </summary>
        public Guid? PointOfSaleId
        {
            get { return _pointOfSaleId; }
            set
            {
                // Assigning null is ignored, so once a point of sale is set it cannot be cleared
                // on this instance.
                if (value != null)
                    _pointOfSaleId = value;
            }
        }

        /// <summary>
        /// Gets or sets flag, whether search should only take place for resultsets, where
        /// the OpenAmount value for the credit notes is bigger than the zero amount.
        /// </summary>
        public bool? OnlyWithOpenAmount
        {
            get { return _onlyWithOpenAmount; }
            set { _onlyWithOpenAmount = value; }
        }

        /// <summary>
        /// Gets or sets timestamp (local date time) of the start of the timespan that should be searched for.
        /// </summary>
        public DateTime? FromTimestamp
        {
            get { return _fromTimestamp; }
            set { _fromTimestamp = value; }
        }

        /// <summary>
        /// Gets or sets timestamp (local date time) of the end of the timespan that should be searched for.
        /// </summary>
        public DateTime? ToTimestamp
        {
            get { return _toTimestamp; }
            set { _toTimestamp = value; }
        }
    }
}
