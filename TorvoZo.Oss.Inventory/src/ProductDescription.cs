using System;
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.Inventory
{
	/// <summary>
	/// Describes a product at a given point in time.
	/// </summary>
	[Serializable]
	internal class ProductDescription
	{
		#region fields

		/// <summary>
		/// Point in time the attribute snapshot applies to; both values are fixed once constructed.
		/// </summary>
		private DateTime time;
		private ObjectAttributesCollection attributes;

		#endregion fields

		#region constructors

		/// <summary>
		/// Initializes an instance of the product description.
		/// </summary>
		/// <param name="time">Time of the description.</param>
		/// <param name="attributes">Attributes of the product.</param>
		public ProductDescription(DateTime time, ObjectAttributesCollection attributes)
		{
			this.time = time;
			// The collection is kept by reference, so later changes by the caller show through
			// Attributes.
			this.attributes = attributes;
		}

		#endregion constructors

		#region properties

		/// <summary>
		/// Gets the time.
		/// </summary>
		public DateTime Time {
			get { return time; }
		}

		/// <summary>
		/// Gets the product attributes.
		/// </summary>
		public ObjectAttributesCollection Attributes {
			get { return attributes; }
		}

		#endregion properties
	}
}
