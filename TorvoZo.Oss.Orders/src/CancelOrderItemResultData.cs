/*
 * Reports an order-item cancellation: the execution id, the original, cancellation and correction
 * order ids, and when the cancellation happened. The three constructors fill progressively fewer
 * values. Any order id that is not given stays Guid.Empty.
 */
using System;

namespace TorvoZo.Oss.Orders
{
	public class CancelOrderItemResultData
	{
		private Guid _originalOrderId = Guid.Empty;
		private Guid _cancelationOrderId = Guid.Empty;
		private Guid _correctionOrderId = Guid.Empty;

		/// <summary>
		/// Chains to the four-argument constructor first, then adds the correction order id on top.
		/// </summary>
		public CancelOrderItemResultData(Guid executionId, Guid originalOrderId, Guid cancelationOrderId, DateTime cancelationTimestamp, Guid correctionOrderId):
			this(executionId, originalOrderId, cancelationOrderId, cancelationTimestamp)
		{
			_correctionOrderId = correctionOrderId;
		}

		public CancelOrderItemResultData(Guid executionId, Guid originalOrderId, Guid cancelationOrderId, DateTime cancelationTimestamp)
		{
			ExecutionId = executionId;
			_originalOrderId = originalOrderId;
			_cancelationOrderId = cancelationOrderId;
			CancelationTimestamp = cancelationTimestamp;
		}
		/// <summary>
		/// Only the execution id is known here, so all three order ids stay Guid.Empty and the
		/// timestamp is DateTime.MinValue.
		/// </summary>
		public CancelOrderItemResultData(Guid executionId)
		{
			ExecutionId = executionId;
			CancelationTimestamp = DateTime.MinValue;
		}
		
		public Guid OriginalOrderId
		{
			get
			{
				return _originalOrderId;
			}
		}

		public Guid CancelationOrderId
		{
			get
			{
				return _cancelationOrderId;
			}			
		}

		public Guid CorrectionOrderId
		{
			get
			{
				return _correctionOrderId;
			}
		}

		public DateTime CancelationTimestamp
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
