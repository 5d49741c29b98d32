using System;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Represents a cash of a denomination.
    /// </summary>
    [Serializable]
    public class CashPerDenomination
    {
        private string _denominationCode;
        private UInt64 _count;
        private Money _amount;


        /// <summary>
        /// Gets the denomination code.
        /// </summary>
        public string DenominationCode
        {
            get
            {
                return _denominationCode;
            }
        }
        /// <summary>
        /// Gets the amount of cash.
        /// </summary>
        public UInt64 Count
        {
            get
            {
                return _count;
            }
        }
        /// <summary>
        /// Gets the extended amount of cash.
        /// </summary>
        public Money Amount
        {
            get
            {
                return _amount;
            }
        }


        /// <summary>
        /// Constructs an instance of CashContainerContent
        /// </summary>
        /// <param name="denominationCode">Denomination Code</param>
        /// <param name="amount">Extended amount</param>
        /// <param name="count">Number of cash</param>
        public CashPerDenomination(string denominationCode, Money amount, UInt64 count)
        {
            // null checks
            if (string.IsNullOrEmpty(denominationCode))
                throw new ArgumentNullException("denominationCode");

            // maximum length
            if (denominationCode.Length > 16)
                throw new ArgumentOutOfRangeException("denominationCode", "Length must not exceed 16 characters.");            

            _denominationCode   = denominationCode;
            // Amount and Count are stored independently; nothing here checks that Amount matches
            // Count times the denomination value.
            _amount             = amount;
            _count              = count;
        }
    }
}
