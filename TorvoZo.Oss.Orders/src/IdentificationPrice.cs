/*
 * Gathers price, product, category, quantity and validity data tied to one identification as
 * freely settable properties. None of the properties are checked, and the nullable ones stay null
 * unless set.
 */
using System;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
	[Serializable()]
	public class IdentificationPrice
	{
		public IdentificationPrice()
		{
		}
		
		public Identification Identification { get; set; }
		public Price Price { get; set; }
		public ulong Quantity { get; set; }
		public DateTime? ValidityStartDate { get; set; }
		public Quantity ValueQuantity { get; set; }
		public Category ConsumerCategory { get; set; }
		public Category PriceCategory { get; set; }
		public Product Product { get; set; }
		public DateTime LastUpdated { get; set; }
		public ulong? RepeatInterval { get; set; }
		public int? PreviousPaymentCount { get; set; }
		public string PermissionSerialNumber { get; set; }
	}
}
