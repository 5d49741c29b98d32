using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Contains a list of cash levels.
    /// </summary>
    [Serializable]
    public class GetMoneyLevelsResultData
    {
        private List<MoneyLevel> _moneyLevels = new List<MoneyLevel>();
        /// <summary>
        /// Gets money level items.
        /// </summary>
        public List<MoneyLevel> MoneyLevels
        {
            get
            {
                return _moneyLevels;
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
        /// Constructs an instance of GetMoneyLevelsResultData.
        /// </summary>
        /// <param name="moneyLevels">Money level result list</param>
        /// <param name="pagingInfo">Paging info to retrieve the result list parts</param>
        public GetMoneyLevelsResultData(List<MoneyLevel> moneyLevels, PagingResponseData pagingInfo)
        {
            // A null list keeps the empty default, so MoneyLevels never returns null; a non-null
            // list is used as given, not copied.
            if (moneyLevels != null)
                _moneyLevels = moneyLevels;
            // Paging info may be null; no check is made.
            _pagingInfo = pagingInfo;
        }

        /// <summary>
        /// The private constructor keeps the empty list default and leaves PagingInfo null.
        /// </summary>
        private GetMoneyLevelsResultData()
        {
        }
    }
}
