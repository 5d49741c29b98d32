// Written from its callers (the first commit names it but does not hold it): the base of the items
// of a coding mask, i.e. of the variables written as bits onto a data carrier.
using System;
using System.Collections;
using System.Xml.Serialization;

namespace TorvoZo.Oss.Common.Ticketing
{
	/// <summary>
	/// Base class of the items of a coding mask. A template item names the variable; CreateCompleted
	/// gives a copy that holds its value, and Encode turns that into BitLength bits.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(CodingMaskItemInteger))]
	[XmlInclude(typeof(CodingMaskItemStringAscii))]
	[XmlInclude(typeof(CodingMaskItemStringCompressed))]
	[XmlInclude(typeof(CodingMaskItemTime))]
	[XmlInclude(typeof(CodingMaskItemFloat))]
	[XmlInclude(typeof(CodingMaskItemDate))]
	[XmlInclude(typeof(CodingMaskItemDateTime))]
	[XmlInclude(typeof(CodingMaskItemDummy))]
	public abstract class CodingMaskItem
	{
		private string _variableName;

		/// <summary>
		/// Needed by the XmlSerializer.
		/// </summary>
		protected CodingMaskItem()
		{
		}

		protected CodingMaskItem(string variableName)
		{
			_variableName = variableName;
		}

		/// <summary>
		/// Copies the variable name of the template item.
		/// </summary>
		protected CodingMaskItem(CodingMaskItem codingMaskItem)
		{
			if (codingMaskItem == null)
				throw new ArgumentNullException("codingMaskItem");

			_variableName = codingMaskItem._variableName;
		}

		/// <summary>
		/// Name of the attribute (variable) whose value the item encodes.
		/// </summary>
		public string VariableName
		{
			get { return _variableName; }
			set { _variableName = value; }
		}

		/// <summary>
		/// Number of bits the item takes on the data carrier.
		/// </summary>
		public abstract int BitLength { get; }

		/// <summary>
		/// Encodes the value into BitLength bits, the most significant first.
		/// </summary>
		public abstract BitArray Encode();

		/// <summary>
		/// Returns a copy of this template with its value taken from the data provider.
		/// </summary>
		public abstract CodingMaskItem CreateCompleted(ICodingMaskDataProvider dataProvider);

		/// <summary>
		/// Whether the item holds a value to encode.
		/// </summary>
		public abstract bool IsResolved();
	}
}
