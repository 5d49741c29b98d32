/*
 * Carries an order id and an execution id. Both are set only in the constructor, and the private
 * setters leave them read-only to other classes.
 */
using System;
namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public class RefundTicketItemResultData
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
        public Guid ExecutionId
        {
            get;
            private set;
        }
        #endregion ExecutionId
        #endregion Public Properties

        #region Constructors
        public RefundTicketItemResultData(Guid orderId, Guid executionId)
        {
            OrderId = orderId;
            ExecutionId = executionId;
        }
        #endregion Constructors
    }
}
