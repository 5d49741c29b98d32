/*
 * Carries the order items and the count of previous payments from a consumption price calculation,
 * plus a flag that marks the calculation as offline.
 */
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.Orders
{
	public class CalculateConsumptionPriceResult
	{
		private OrderItemCollection _orderItems;
		private long _previousPaymentsCount;

		public OrderItemCollection OrderItems { get { return _orderItems; } }
		public long PreviousPaymentsCount { get { return _previousPaymentsCount; } }
		/// <summary>
		/// Reports 0 when no collection was given, as after the parameterless constructor, instead
		/// of throwing.
		/// </summary>
		public long OrderItemsCount { get { return _orderItems != null ? _orderItems.Count : 0; } }

		/// <summary>
		/// Leaves the items null and the payment count 0.
		/// </summary>
		public CalculateConsumptionPriceResult()
		{
		}

		public CalculateConsumptionPriceResult(OrderItemCollection orderItems, long previousPaymentsCount)
		{
			_orderItems = orderItems;
			_previousPaymentsCount = previousPaymentsCount;
		}
		
		public bool OfflineCalculation { get; set; }
	}
}
