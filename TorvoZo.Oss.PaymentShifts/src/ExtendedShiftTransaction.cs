using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// A class that represents a shift transaction that is associated with a shift number
	/// </summary>
    [Serializable]
	public class ExtendedShiftTransaction : ShiftTransaction

	{
        /// <summary>
        /// ShiftNumber and ShiftId have only getters, so they are fixed at construction.
        /// </summary>
        private string _shiftNumber;
        /// <summary>
        /// shift number
        /// e.g. 3
        /// </summary>
        public string ShiftNumber
        {
            get { return _shiftNumber; }
        }

        private Guid _shiftId;
        /// <summary>
        /// Gets the shift id.
        /// This value cannot be modified.
        /// It is assigned on server side.
        /// </summary>
        public Guid ShiftId
        {
            get
            {
                return _shiftId;
            }
        }

        /// <summary>
        /// Constructs an instance of ExtendedShiftTransaction
        /// </summary>
        /// <param name="transactionTimestamp">Data holder for the point of sale time of the shift transaction.</param>
        /// <param name="pointOfSaleId">Data holder for the ID of point of sale where the shift transaction was executed.</param>
        /// <param name="userId">Data holder for the ID of user where the shift transaction was executed.</param>
        /// <param name="salesChannelId">Data holder for the ID of sales channel where the shift transaction was executed.</param>
        /// <param name="orderTotalPrice">Data holder for the total amount of the related order of the shift transaction.</param>
        /// <param name="payment">Data holder including all payment information of the shift transaction.</param>
        /// <param name="shiftNumber">The shift number of the shift where the shift item was created.</param>
        public ExtendedShiftTransaction(DateTime transactionTimestamp, Guid pointOfSaleId, Guid? userId, Guid salesChannelId,
                Money orderTotalPrice, Payment payment, Guid? orderId, List<CancelationInfo> cancelationInfos, string shiftNumber, Guid shiftId)
            : base(transactionTimestamp, pointOfSaleId, userId, salesChannelId, orderTotalPrice, payment, orderId, cancelationInfos)
        {
            _shiftNumber = shiftNumber;
            // No check ties shiftId to shiftNumber, so the caller must keep them consistent.
            _shiftId = shiftId;
        }
	}
}
