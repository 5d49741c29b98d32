using System;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Collects the most recent transaction numbers being used for offline operation.
    /// To be used to synchronize the transaction number generator of the cash system
    /// after starting offline operation.
    /// </summary>
    [Serializable]
    public class LastOfflineTransactionNumbers
    {
        /// <summary>
        /// All three numbers are strings and are fixed at construction.
        /// </summary>
        private string _shiftTransactionNumber;
        private string _moneyMovementTransactionNumber;
        private string _identificationReplacementTransactionNumber;

        /// <summary>
        /// Gets the most recent transaction number being used thus far for shift transactions.
        /// </summary>
        public string ShiftTransactionNumber
        {
            get
            {
                return _shiftTransactionNumber;
            }
        }

        /// <summary>
        /// Gets the most recent transaction number being used thus far for money movements.
        /// </summary>
        public string MoneyMovementTransactionNumber
        {
            get
            {
                return _moneyMovementTransactionNumber;
            }
        }

        /// <summary>
        /// Gets the most recent transaction number being used thus far for identification replacements.
        /// </summary>
        public string IdentificationReplacementTransactionNumber
        {
            get
            {
                return _identificationReplacementTransactionNumber;
            }
        }

        /// <summary>
        /// Constructs an instance of LastOfflineTransactionNumbers.
        /// </summary>
        /// <param name="shiftTransactionNumber">The most recent transaction number being used thus far for shift transactions.</param>
        /// <param name="moneyMovementTransactionNumber">The most recent transaction number being used thus far for money movements.</param>
        /// <param name="identificationReplacementTransactionNumber">The most recent transaction number being used thus far for identification replacements.</param>
        public LastOfflineTransactionNumbers(string shiftTransactionNumber,
                                             string moneyMovementTransactionNumber,
                                             string identificationReplacementTransactionNumber)
        {
            // The values are stored as passed, so the most recent number used must be collected by
            // the caller before construction.
            _shiftTransactionNumber = shiftTransactionNumber;
            _moneyMovementTransactionNumber = moneyMovementTransactionNumber;
            _identificationReplacementTransactionNumber = identificationReplacementTransactionNumber;
        }
    }
}
