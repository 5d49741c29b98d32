/*
 * Returns a page of orders together with its paging info.
 */
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Orders
{
	public class GetOrdersResultData
	{
		private OrderCollection _orders = new OrderCollection();
		private PagingResponseData _pagingInfo;

		public OrderCollection Orders { get { return _orders; } }
		public PagingResponseData PagingInfo { get { return _pagingInfo; } }

		public GetOrdersResultData(OrderCollection orders, PagingResponseData pagingInfo)
		{
			// A null collection is ignored and the empty one from the field initializer is kept,
			// so Orders is never null after this constructor.
			if (orders != null)
			{
				_orders = orders;
			}
			_pagingInfo = pagingInfo;
		}

		/// <summary>
		/// Leaves Orders as the empty collection and PagingInfo null.
		/// </summary>
		private GetOrdersResultData() { }
	}
}
