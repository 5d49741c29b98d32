using System;
using System.Diagnostics;
using TorvoZo.Oss.Common;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// PriceListEntry product details.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("{this.GetType()}: {ConsumerCategory}")]
	public class PriceListEntryDetails
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="consumerCategory">consumer category</param>
		/// <param name="unitPrice">unit price</param>
		public PriceListEntryDetails ( string consumerCategory, Price unitPrice )
		{
			// Neither value is checked, so a null category or price is accepted.
			_consumerCategory = consumerCategory;
			_unitPrice = unitPrice;
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		private PriceListEntryDetails ()
		{
		}

		/// <summary>
		/// ConsumerCategory.
		/// </summary>
		private string _consumerCategory;

		/// <summary>
		/// ConsumerCategory.
		/// </summary>
		public string ConsumerCategory
		{
			get{ return _consumerCategory; }
		}

		/// <summary>
		/// UnitPrice
		/// </summary>
		private Price _unitPrice;

		/// <summary>
		/// UnitPrice
		/// </summary>
		public Price UnitPrice
		{
			get{ return _unitPrice; }
			// The unit price can be replaced after construction, unlike the category.
			set{ _unitPrice = value; }
		}
	}
}
