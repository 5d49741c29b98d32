using System;
using TorvoZo.Oss.Common;
using System.Linq.Expressions;

namespace TorvoZo.Oss.PaymentConfiguration
{
    /// <summary>
    /// Contains search criteria for BankCardIssuers
    /// </summary>
    [Serializable]
    public class BankCardIssuerSearchCriteria : DcmSearchCriteriaBase
    {
        /// <summary>
        /// Creates a new instance of BankCardIssuerSearchCriteria
        /// </summary>
        public BankCardIssuerSearchCriteria() : base() { }
    }
}
