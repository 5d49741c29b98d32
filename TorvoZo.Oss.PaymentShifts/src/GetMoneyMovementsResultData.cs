using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Contains a list of cash movements.
    /// </summary>
    [Serializable]
    public class GetMoneyMovementsResultData
    {
        private List<MoneyMovement> _moneyMovements = new List<MoneyMovement>();
        /// <summary>
        /// Gets money movement items.
        /// </summary>
        public List<MoneyMovement> MoneyMovements
        {
            get
            {
                return _moneyMovements;
            }
        }

        private PagingResponseData _pagingInfo;
        /// <summary>
        /// Gets the paging info of the list.
        /// </summary>
        public PagingResponseData PagingInfo
        {
            get
            {
                return _pagingInfo;
            }
        }

        /// <summary>
        /// Constructs an instance of GetMoneyMovementsResultData.
        /// </summary>
        /// <param name="moneyMovements">Money movement result list</param>
        /// <param name="pagingInfo">Paging info to retrieve the result list parts</param>
        public GetMoneyMovementsResultData(List<MoneyMovement> moneyMovements, PagingResponseData pagingInfo)
        {
            // A null list keeps the empty default, so MoneyMovements never returns null; a given
            // list is shared, not copied.
            if (moneyMovements != null)
                _moneyMovements = moneyMovements;
            // Paging info is stored without a null check.
            _pagingInfo = pagingInfo;
        }

        /// <summary>
        /// The private constructor keeps the empty list default and leaves PagingInfo null.
        /// </summary>
        private GetMoneyMovementsResultData()
        {
        }
    }
}
