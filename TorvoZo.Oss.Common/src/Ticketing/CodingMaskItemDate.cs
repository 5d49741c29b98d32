// Written from their callers (the first commit names them but does not hold them), after the
// items in CodingMaskItems.cs: the float, date, date-and-time and filler items of a coding mask. The bit
// layouts are those the device layer (part 026) decodes.
using System;
using System.Collections;
using System.Xml.Serialization;

namespace TorvoZo.Oss.Common.Ticketing
{
	/// <summary>
	/// 'Float' item: the value rounded to a whole number in BitCount bits.
	/// </summary>
	[Serializable]
	public class CodingMaskItemFloat : CodingMaskItem
	{
		private int _bitCount;
		private float? _value;

		public CodingMaskItemFloat(string attributeName, int bitCount) : base(attributeName)
		{
			_bitCount = bitCount;
		}

		public CodingMaskItemFloat(CodingMaskItemFloat codingMaskItem, ICodingMaskDataProvider dataProvider)
			: base(codingMaskItem)
		{
			_bitCount = codingMaskItem._bitCount;
			_value = dataProvider.GetFloatValue(VariableName);
		}

		private CodingMaskItemFloat()
		{
		}

		public int BitCount
		{
			get { return _bitCount; }
			set { _bitCount = value; }
		}

		[XmlIgnore]
		public float? Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public override int BitLength
		{
			get { return _bitCount; }
		}

		public override BitArray Encode()
		{
			if (_value == null)
				return new BitArray(BitLength);
			return CodingMaskEncoder.EncodeInteger(Convert.ToInt32(_value.Value), BitLength);
		}

		public override CodingMaskItem CreateCompleted(ICodingMaskDataProvider dataProvider)
		{
			return new CodingMaskItemFloat(this, dataProvider);
		}

		public override bool IsResolved()
		{
			return _value != null;
		}
	}

	/// <summary>
	/// 'Date' item: 13 bits, months since January 1996 (8 bits) and day (5 bits).
	/// </summary>
	[Serializable]
	public class CodingMaskItemDate : CodingMaskItem
	{
		private Date? _value;

		public CodingMaskItemDate(string attributeName) : base(attributeName)
		{
		}

		public CodingMaskItemDate(CodingMaskItemDate codingMaskItem, ICodingMaskDataProvider dataProvider)
			: base(codingMaskItem)
		{
			_value = dataProvider.GetDateValue(VariableName);
		}

		private CodingMaskItemDate()
		{
		}

		[XmlIgnore]
		public Date? Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public override int BitLength
		{
			get { return 13; }
		}

		public override BitArray Encode()
		{
			if (_value == null)
				return new BitArray(BitLength);
			return CodingMaskEncoder.EncodeDate(_value.Value);
		}

		public override CodingMaskItem CreateCompleted(ICodingMaskDataProvider dataProvider)
		{
			return new CodingMaskItemDate(this, dataProvider);
		}

		public override bool IsResolved()
		{
			return _value != null;
		}
	}

	/// <summary>
	/// 'DateTime' item: 24 bits, months since January 1996 (8 bits), day (5), hour (5), minute (6).
	/// </summary>
	[Serializable]
	public class CodingMaskItemDateTime : CodingMaskItem
	{
		private DateTime? _value;

		public CodingMaskItemDateTime(string attributeName) : base(attributeName)
		{
		}

		public CodingMaskItemDateTime(CodingMaskItemDateTime codingMaskItem, ICodingMaskDataProvider dataProvider)
			: base(codingMaskItem)
		{
			_value = dataProvider.GetDateTimeValue(VariableName);
		}

		private CodingMaskItemDateTime()
		{
		}

		[XmlIgnore]
		public DateTime? Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public override int BitLength
		{
			get { return 24; }
		}

		public override BitArray Encode()
		{
			if (_value == null)
				return new BitArray(BitLength);
			return CodingMaskEncoder.EncodeDateTime(_value.Value);
		}

		public override CodingMaskItem CreateCompleted(ICodingMaskDataProvider dataProvider)
		{
			return new CodingMaskItemDateTime(this, dataProvider);
		}

		public override bool IsResolved()
		{
			return _value != null;
		}
	}

	/// <summary>
	/// Filler of BitCount zero bits; it has no variable.
	/// </summary>
	[Serializable]
	public class CodingMaskItemDummy : CodingMaskItem
	{
		private int _bitCount;

		public CodingMaskItemDummy(int bitCount) : base((string)null)
		{
			_bitCount = bitCount;
		}

		private CodingMaskItemDummy()
		{
		}

		public int BitCount
		{
			get { return _bitCount; }
			set { _bitCount = value; }
		}

		public override int BitLength
		{
			get { return _bitCount; }
		}

		public override BitArray Encode()
		{
			return new BitArray(BitLength);
		}

		public override CodingMaskItem CreateCompleted(ICodingMaskDataProvider dataProvider)
		{
			return new CodingMaskItemDummy(_bitCount);
		}

		public override bool IsResolved()
		{
			return true;
		}
	}
}
