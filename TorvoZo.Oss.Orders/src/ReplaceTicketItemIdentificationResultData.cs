/*
 * Carries an order id and an execution id. Both are set once in the constructor, and the private
 * setters keep other classes from changing them afterwards.
 */
using System;
namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public class ReplaceTicketItemIdentificationResultData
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
        public ReplaceTicketItemIdentificationResultData(Guid orderId, Guid executionId)
        {
            OrderId = orderId;
            ExecutionId = executionId;
        }
        #endregion Constructors
    }
}
