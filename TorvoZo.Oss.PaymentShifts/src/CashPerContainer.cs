using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common.Apm;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Represents cash of a cash container.
    /// </summary>
    [Serializable]
    public class CashPerContainer
    {
        private CashContainerCode _cashContainerCode;
        /// <summary>
        /// Gets the cash container code.
        /// </summary>
        public CashContainerCode CashContainerCode
        {
            get
            {
                return _cashContainerCode;
            }
        }

        private List<CashPerDenomination> _cashPerDenominations = new List<CashPerDenomination>();
        /// <summary>
        /// Gets cash container content.
        /// </summary>
        public IList<CashPerDenomination> CashPerDenominations
        {
            get
            {
                return _cashPerDenominations;
            }
        }


        /// <summary>
        /// Constructs an instance of CashPerContainer.
        /// </summary>
        /// <param name="cashContainerCode">Cash container code</param>
        /// <param name="cashPerDenominations">Cash container content list</param>
        public CashPerContainer(CashContainerCode cashContainerCode, List<CashPerDenomination> cashPerDenominations)
        {
            // The container code is stored without a null check.
            _cashContainerCode = cashContainerCode;

            // A null list keeps the empty default, so CashPerDenominations never returns null.
            if (cashPerDenominations != null)
            {
                // The caller's list is stored as given rather than copied, so later changes by the
                // caller show up here.
                _cashPerDenominations = cashPerDenominations;
            }
        }
    }
}
