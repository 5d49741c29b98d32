using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using TorvoZo.Oss.Common.Time;
using System.Xml.Serialization;

namespace TorvoZo.Oss.Common.Ticketing
{
	#region CodingMaskItemInteger

	/// <summary>
	/// 'Integer' item of a coding mask
	/// </summary>
	[ Serializable ]
	public class CodingMaskItemInteger : CodingMaskItem
	{
		#region private fields

		private int _bitCount;
		private int? _value  = null;

		#endregion

		/// <summary>
		/// Template constructor: only the layout (name and width) is set here. The value stays null
		/// until CreateCompleted resolves it.
		/// </summary>
		public CodingMaskItemInteger( string attributeName, int bitCount ) : base( attributeName )
		{
			_bitCount = bitCount;
		}

		/// <summary>
		/// Resolving copy: it keeps the template's bit width and fetches the value by VariableName,
		/// so the template itself is left unchanged.
		/// </summary>
		public CodingMaskItemInteger( CodingMaskItemInteger codingMaskItem, ICodingMaskDataProvider dataProvider )
			: base( codingMaskItem )
		{
			_bitCount = codingMaskItem._bitCount;
			_value = dataProvider.GetIntegerValue( VariableName );
		}

		private CodingMaskItemInteger( )
		{

		}

		/// <summary>
		/// see <see cref="TorvoZo.Oss.Common.Ticketing.CodingMaskItem.BitLength"/> for more details
		/// </summary>
		public override int BitLength
		{
			get { return _bitCount; }
		}

		/// <summary>
		/// number of bits used to encode the value
		/// </summary>
		public int BitCount
		{
			get { return _bitCount; }
			set { _bitCount = value; }
		}

		/// <summary>
		/// value of the item
		/// </summary>
		[ XmlIgnore ]
		public int? Value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// see <see cref="TorvoZo.Oss.Common.Ticketing.CodingMaskItem.Encode ()"/> for more details
		/// </summary>
		/// <returns></returns>
		public override BitArray Encode()
		{
			// An unresolved item still takes its full width, as all zero bits, so the items after
			// it keep their bit positions.
			BitArray bitArray = new BitArray( BitLength );
			if ( _value != null )
				bitArray = CodingMaskEncoder.EncodeInteger( Value.Value, BitLength );
			return bitArray;
		}

		/// <summary>
		/// see <see cref="TorvoZo.Oss.Common.Ticketing.CodingMaskItem.CreateCompleted"/> for more details
		/// </summary>
		/// <returns></returns>
		public override CodingMaskItem CreateCompleted( ICodingMaskDataProvider dataProvider )
		{
			return new CodingMaskItemInteger( this, dataProvider );
		}

		/// <summary>
		/// indicates whether all required data was added to the item (by the data provider). This is
		/// required to return true to enable the item for the coding process
		/// </summary>
		/// <returns></returns>
		public override bool IsResolved()
		{
			return ( _value != null );
		}
	}

	#endregion

	#region CodingMaskItemStringAscii

	/// <summary>
	/// 'StringAscii' item of a coding mask
	/// </summary>
	[ Serializable ]
	public class CodingMaskItemStringAscii : CodingMaskItem
	{
		#region private fields

		private int _charCount;
		private string _value;

		#endregion

		public CodingMaskItemStringAscii( string attributeName, int charCount ) : base( attributeName )
		{
			_charCount = charCount;
		}

		public CodingMaskItemStringAscii( CodingMaskItemStringAscii codingMaskItem, ICodingMaskDataProvider dataProvider )
			: base( codingMaskItem )
		{
			_charCount = codingMaskItem._charCount;
			_value = dataProvider.GetStringValue( VariableName );
		}

		private CodingMaskItemStringAscii()
		{

		}

		/// <summary>
		/// number of characters of the encoded string
		/// </summary>
		public int CharCount
		{
			get { return _charCount; }
			set { _charCount = value; }
		}

		/// <summary>
		/// value of the item
		/// </summary>
		[ XmlIgnore ]
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public override int BitLength
		{
			// A fixed width of 8 bits per character, e.g. CharCount 10 gives 80 bits, whatever the
			// length of the value.
			get { return _charCount * 8; } // 8 bits per character
		}

		public override BitArray Encode()
		{
			// Both the value and the fixed character count go to the encoder, which must produce
			// exactly BitLength bits.
			return CodingMaskEncoder.EncodeStringAscii( _value, _charCount );
		}

		public override CodingMaskItem CreateCompleted( ICodingMaskDataProvider dataProvider )
		{
			return new CodingMaskItemStringAscii( this, dataProvider );
		}

		public override bool IsResolved()
		{
			return ( _value != null );
		}

	}

	#endregion

	#region CodingMaskItemStringCompressed

	/// <summary>
	/// 'StringCompressed' item of a coding mask
	/// </summary>
	[ Serializable ]
	public class CodingMaskItemStringCompressed : CodingMaskItem
	{
		#region private fields

		private int _charCount;
		private string _value;

		#endregion

		public CodingMaskItemStringCompressed( string attributeName, int charCount ) : base( attributeName )
		{
			_charCount = charCount;
		}

		public CodingMaskItemStringCompressed( CodingMaskItemStringCompressed codingMaskItem, ICodingMaskDataProvider dataProvider )
			: base( codingMaskItem )
		{
			_charCount = codingMaskItem._charCount;
			_value = dataProvider.GetStringValue( VariableName );
		}

		private CodingMaskItemStringCompressed( )
		{

		}

		/// <summary>
		/// number of characters of the string
		/// </summary>
		public int CharCount
		{
			get { return _charCount; }
			set { _charCount = value; }
		}

		/// <summary>
		/// value of the item
		/// </summary>
		[ XmlIgnore ]
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public override int BitLength
		{
			// A fixed width of 6 bits per character, e.g. CharCount 10 gives 60 bits.
			get { return _charCount * 6; } // 6 bits per character
		}

		public override BitArray Encode()
		{
			return CodingMaskEncoder.EncodeStringCompressed( _value, _charCount );
		}

		public override CodingMaskItem CreateCompleted( ICodingMaskDataProvider dataProvider )
		{
			return new CodingMaskItemStringCompressed( this, dataProvider );
		}

		public override bool IsResolved()
		{
			return ( _value != null );
		}
	}

	#endregion

	#region CodingMaskItemTime

	/// <summary>
	/// Time item with a fixed encoded width of 11 bits and no configurable length.
	/// </summary>
	[ Serializable ]
	public class CodingMaskItemTime : CodingMaskItem
	{
		#region private fields

		private Time.Time _value;

		#endregion
		public CodingMaskItemTime( string attributeName ) : base( attributeName )
		{

		}

		public CodingMaskItemTime( CodingMaskItemTime codingMaskItem, ICodingMaskDataProvider dataProvider )
			: base( codingMaskItem )
		{
			_value = dataProvider.GetTimeValue( VariableName );
		}

		private CodingMaskItemTime( )
		{
			
		}

		/// <summary>
		/// value of the item
		/// </summary>
		[ XmlIgnore ]
		public Time.Time Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public override int BitLength
		{
			get { return 11; }
		}

		public override BitArray Encode()
		{
			BitArray bitArray = new BitArray( BitLength );
			// A null time encodes as 11 zero bits, so the items after it keep their positions.
			if ( _value != null )
				bitArray = CodingMaskEncoder.EncodeTime( _value );
			return bitArray;
		}

		public override CodingMaskItem CreateCompleted( ICodingMaskDataProvider dataProvider )
		{
			return new CodingMaskItemTime( this, dataProvider );
		}

		public override bool IsResolved()
		{
			return ( _value != null );
		}
	}

	#endregion
}
