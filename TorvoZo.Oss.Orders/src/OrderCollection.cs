/*
 * A bindable, serializable list of orders that can append another list's orders.
 */
using System;
using System.ComponentModel;

namespace TorvoZo.Oss.Orders
{
	[Serializable]
	public class OrderCollection : BindingList<Order>
	{
		public void AddRange(BindingList<Order> items)
		{
			foreach (Order item in items)
			{
				this.Add(item);
			}
		}
	}
}
