/*
 * Carries the original order id, the cancellation order id and the execution id of an order
 * cancellation, all fixed at construction.
 */
using System;

namespace TorvoZo.Oss.Orders
{
	public class CancelOrderResultData
	{
		public CancelOrderResultData(Guid originalOrderId, Guid cancelationOrderId, Guid executionId)
		{
			OriginalOrderId = originalOrderId;
			CancelationOrderId = cancelationOrderId;
			ExecutionId = executionId;
		}
		
		public Guid OriginalOrderId
		{
			get;
			private set;
		}

		public Guid CancelationOrderId
		{
			get;
			private set;
		}

		public Guid ExecutionId
		{
			get;
			private set;
		}
	}
}
