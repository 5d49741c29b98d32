/*
 * Carries an order id and an optional execution id. Both are set once in the constructor, and a
 * null execution id means the result has no execution.
 */
using System;
namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public class ReturnDataCarriersResultData
    {
        #region Public Properties
        #region OrderId
        public Guid OrderId
        {
            get;
            private set;
        }
        #endregion OrderId
        #region ExecutionId
        public Guid? ExecutionId
        {
            get;
            private set;
        }
        #endregion ExecutionId
        #endregion Public Properties

        #region Constructors
        public ReturnDataCarriersResultData(Guid orderId, Guid? executionId)
        {
            OrderId = orderId;
            ExecutionId = executionId;
        }
        #endregion Constructors
    }
}
