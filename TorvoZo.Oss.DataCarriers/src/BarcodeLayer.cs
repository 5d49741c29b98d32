/*
 * Holds one barcode on a ticket layer: the symbology, the raw bytes, where and how it was read
 * (position, height, direction, side, error code) and an optional print position. Constructors set
 * either the write fields or the read fields. The copy constructor backs both Clone methods and
 * copies the byte array and print position rather than sharing them. XmlContents extends the base
 * layer XML with attributes and then writes the barcode bytes as element text.
 */
using System;
using System.Text;
using System.Drawing;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

using TorvoZo.Oss.Common.Identifications;
using System.Xml;
using System.Xml.Serialization;

namespace TorvoZo.Oss.DataCarriers
{
	/// <summary>
	/// Layer class for barcode data
	/// </summary>
	[Serializable()]
	public class BarcodeLayer : Layer, ICloneable
	{
		
		#region constructors
		public BarcodeLayer()
		{
		}

		public BarcodeLayer(LayerAction layerAction)
		{
			LayerAction = layerAction;
		}

		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "layerAction")]
		public BarcodeLayer(LayerAction layerAction, BarcodeSymbology symbology, byte[] data, BarcodePosition writePosition)
		{
			LayerAction = layerAction;
			_barcodeSymbology = symbology;
			_barcodeData = data;
			_writePosition = writePosition;
		}

		/// <summary>
		/// base(obj) copies LayerAction before any field here is set.
		/// </summary>
		public BarcodeLayer(BarcodeLayer obj)
			: base(obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj", "specified object must not be a null reference!");

			// copy all values
			_barcodeSymbology = obj._barcodeSymbology;
			_xPosition = obj._xPosition;
			_yPosition = obj._yPosition;
			_barcodeData = (byte[])obj._barcodeData.Clone();
			_readDirection = obj._readDirection;
			_readHeight = obj._readHeight;
			_readSide = obj._readSide;
			_readErrorCode = obj._readErrorCode;

			if (obj._writePosition != null)
			{
				_writePosition = (BarcodePosition)obj._writePosition.Clone();
			}
		}

		/// <summary>
		/// Read-side constructor: WritePosition is left null, and the data array is stored as
		/// given, not copied.
		/// </summary>
		public BarcodeLayer(LayerAction layerAction, BarcodeSymbology symbology, int xPosition, int yPosition, int readHeight, BarcodeDirection readDirection, TicketSide readSide, int readErrorCode, byte[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");

			LayerAction = layerAction;
			_barcodeSymbology = symbology;
			_barcodeData = data;
			_xPosition = xPosition;
			_yPosition = yPosition;
			_readHeight = readHeight;
			_readDirection = readDirection;
			_readSide = readSide;
			_readErrorCode = readErrorCode;
		}

		#endregion

		#region public properties
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Symbology")]
		public BarcodeSymbology BarcodeSymbology
		{
			set{ _barcodeSymbology = value; }
			get{ return _barcodeSymbology; }
		}

		public int ReadError
		{
			set { _readErrorCode = value; }
			get{ return _readErrorCode; }
		}

		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
		[XmlAttribute(DataType="hexBinary")]
		public byte[] Data
		{
			set 
			{
				// Null is rejected; the array is kept as given, so later changes made by the
				// caller show through here.
				if (value == null)
					throw new ArgumentNullException("value");

				_barcodeData = value;
			}
			get{ return this._barcodeData; }
		}
		/// <summary>
		/// Returns the same array as Data, not a copy.
		/// </summary>
		public byte[] GetData()
		{
			return _barcodeData;
		}

		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
		public String ReadData
		{
			get
			{
				// ASCII decoding maps each byte above 127 to '?', so non-ASCII payloads do not
				// round-trip through this text.
				return System.Text.Encoding.ASCII.GetString(_barcodeData);
			}
		}
	
		public BarcodeDirection ReadDirection
		{
			set{ _readDirection = value; }
			get{ return _readDirection; }
		}

		public int ReadHeight
		{
			set 
			{ 
				// Negative heights throw; zero is accepted.
				if (value<0)
				{
					throw new ArgumentException("eight of barcode must be greater than 0!", "value");
				}
				_readHeight = value; 
			}
			get{ return _readHeight; }
		}

		public TicketSide ReadSide
		{
			set{ _readSide = value; }
			get{ return _readSide; }
		}

		/// <summary>
		/// Point is a value type, so change the position by assigning a whole Point; the getter
		/// builds a new one from the two stored ints on each call.
		/// </summary>
		public Point ReadPosition
		{
			set
			{
				_xPosition = value.X;
				_yPosition = value.Y;
			}
			get
			{
				return new Point(_xPosition, _yPosition);
			}
		}

		public BarcodePosition WritePosition
		{
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				_writePosition = value;
			}
			get { return _writePosition; }
		}
		#endregion

		#region private members
		private BarcodeSymbology	_barcodeSymbology;
		private int					_xPosition;
		private int					_yPosition;
		/// <summary>
		/// Starts as an empty array, so a layer made by the default constructor has zero-length
		/// data and XmlContents writes no text for it.
		/// </summary>
		private byte[]				_barcodeData = new byte[0];
		private BarcodeDirection	_readDirection;
		private int					_readHeight = 100;
		private int					_readErrorCode;
		private TicketSide			_readSide;
		private BarcodePosition		_writePosition;
		#endregion

		#region ICloneable Members
		/// <summary>
		/// Both Clone entries go through the copy constructor, giving a copy whose byte array and
		/// print position are separate from this one.
		/// </summary>
		public override object Clone()
		{
			return new BarcodeLayer(this);
		}
		object ICloneable.Clone()
		{
			return new BarcodeLayer(this);
		}
		#endregion

		#region xml
		protected override void XmlContents(XmlWriter xmlWriter)
		{
			if (xmlWriter == null)
			{
				throw new ArgumentNullException("xmlWriter");
			}
			// Base attributes must be written first: XmlWriter does not accept attributes after
			// element text, which this method writes last.
			base.XmlContents(xmlWriter);
			// write specific contens
			xmlWriter.WriteAttributeString("T", this.BarcodeSymbology.ToString());
			xmlWriter.WriteAttributeString("S", this.ReadSide.ToString());
			xmlWriter.WriteAttributeString("D", this.ReadDirection.ToString());
			xmlWriter.WriteAttributeString("X", this.ReadPosition.X.ToString(CultureInfo.InvariantCulture));
			xmlWriter.WriteAttributeString("Y", this.ReadPosition.Y.ToString(CultureInfo.InvariantCulture));
			xmlWriter.WriteAttributeString("H", this.ReadHeight.ToString(CultureInfo.InvariantCulture));
			// Example: a non-QR layer with bytes 0x41 0x0A gives the text "41 0A " with a trailing
			// space, while a QR code layer with the bytes for "AB" gives "AB".
			if (this.GetData().Length>0)
			{
				StringBuilder data = new StringBuilder();
				// QR code data of printable ASCII is written as text, other data and symbologies
				// as hex byte pairs, so control bytes and bytes above 127 are kept.
				if (this.BarcodeSymbology == BarcodeSymbology.QR_Code && Array.TrueForAll(this.GetData(), b => b >= 0x20 && b < 0x7F))
				{
					data.Append(System.Text.Encoding.ASCII.GetString(this.GetData()));
				}
				else
				{
					foreach (byte b in this.GetData())
					{
						// X2 gives two upper-case hex digits per byte, and each pair is followed
						// by a space.
						data.Append(String.Format(CultureInfo.InvariantCulture, "{0,02:X2} ", b));
					}
				}
				xmlWriter.WriteString(data.ToString());
			}
		}
		#endregion
	}
}
