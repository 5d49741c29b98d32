using System;
using TorvoZo.Oss.Common;
using System.Linq.Expressions;

namespace TorvoZo.Oss.PaymentConfiguration
{
    /// <summary>
    /// Contains search criteria for PaymentTypes
    /// </summary>
    [Serializable]
    public class PaymentTypeSearchCriteria : DcmSearchCriteriaBase
    {
        /// <summary>
        /// Creates a new instance of PaymentTypeSearchCriteria
        /// </summary>
        public PaymentTypeSearchCriteria() : base() { }
    }
}
