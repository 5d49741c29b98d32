using System;
using TorvoZo.Oss.Common;
using System.Linq.Expressions;

namespace TorvoZo.Oss.PaymentConfiguration
{
    /// <summary>
    /// Contains search criteria for ExchangeRate
    /// </summary>
    [Serializable]
    public class ExchangeRateSearchCriteria : DcmSearchCriteriaBase
    {
        /// <summary>
        /// Creates a new instance of ExchangeRateSearchCriteria
        /// </summary>
        public ExchangeRateSearchCriteria() : base() { }
    }
}
