using System;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Represents a numbers of a Denomination.
    /// </summary>
    [Serializable]
    public class CashDetail
    {
        private string _denominationCode;
        private UInt64 _count;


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
        /// Gets the number of cash of a denomination.
        /// </summary>
        public UInt64 Count
        {
            get
            {
                return _count;
            }
        }


        /// <summary>
        /// Constructs an instance of CashDetail
        /// </summary>
        /// <param name="denominationCode">Denomination Code</param>
        /// <param name="count">Number of cash</param>
        public CashDetail(string denominationCode, UInt64 count)
        {
            // null checks
            if (string.IsNullOrEmpty(denominationCode))
                throw new ArgumentNullException("denominationCode");

            // maximum length
            if (denominationCode.Length > 16)
                throw new ArgumentOutOfRangeException("denominationCode", "Length must not exceed 16 characters.");
            
            _denominationCode = denominationCode;
            // Count is unsigned, so a negative count cannot be represented; zero is accepted.
            _count  = count;
        }
    }
}
