/*
 * Holds the order IDs and money amount tied to one cancelation. All values are fixed by the public
 * constructor except SortOrder, which is settable and capped at 16 characters.
 */
using System;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentShifts
{
	[Serializable]
	public class CancelationInfo
	{
		private Guid			_originalOrderId;
		private Guid			_cancelationOrderId;
		private Guid			_correctionOrderId;
		private Money			_amount;
		/// <summary>
		/// The public constructor does not set this, so it stays null until SortOrder is assigned.
		/// </summary>
		private string			_sortOrder;

		public Guid OriginalOrderId
        {
			get
            {
				return _originalOrderId;
            }
        }

		public Guid CancelationOrderId
        {
			get
            {
				return _cancelationOrderId;
            }
        }

		public Guid CorrectionOrderId
        {
			get
            {
				return _correctionOrderId;
            }
        }

		public Money Amount
        {
			get
            {
				return _amount;
            }
        }

		public string SortOrder
        {
			get
            {
				return _sortOrder;
            }
			set
            {
                // maximum length
                if (value != null && value.Length > 16)
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 16 characters.");

                // Null passes the length check, so the value can be cleared. A 17-character value
                // throws and leaves the previous value unchanged.
                _sortOrder = value;
            }
        }

		public CancelationInfo(Guid originalOrderId, Guid cancelationOrderId, Guid correctionOrderId, Money amount)
        {
			_originalOrderId		= originalOrderId;
			_cancelationOrderId		= cancelationOrderId;
			_correctionOrderId		= correctionOrderId;
			_amount					= amount;
        }

		/// <summary>
		/// Leaves every field at its default value.
		/// </summary>
		private CancelationInfo()
        {
        }
    }
}
