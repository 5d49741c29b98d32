#pragma warning disable 1591

using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Represents event data for the ShiftTransactionNumberRequested event.
    /// </summary>
    public class ShiftTransactionNumberRequestedEventArgs : EventArgs
    {
        private Guid? _orderId;
        private string _transactionNumber;

        /// <summary>
        /// Gets the order ID if this transaction number is retrieved
        /// to produce an order. Null if the transaction number is not
        /// related to an order.
        /// </summary>
        public Guid? OrderId => _orderId;

        /// <summary>
        /// Gets or sets the transaction number to be used by
        /// the collar of the <see cref="ShiftTransactionNumberRequestedEventHandler"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Note that the transaction number must not exceed 16 characters
        /// in length.
        /// </para>
        /// </remarks>
        public string TransactionNumber
        {
            get { return _transactionNumber; }
            set
            {
                // Null passes the check, so the number can be cleared; the limit is 16 characters,
                // so "1234567890123456" passes and one character more throws.
                if (value != null && value.Length > 16)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), $"Length must not exceed 16 characters.");
                }
                _transactionNumber = value;
            }
        }

        /// <summary>
        /// A null order ID means the transaction number is not tied to an order.
        /// </summary>
        public ShiftTransactionNumberRequestedEventArgs(Guid? orderId) :
            base()
        {
            _orderId = orderId;
        }
    }
}
