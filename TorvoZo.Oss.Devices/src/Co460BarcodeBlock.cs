using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// One barcode block read from or placed on a ticket, with its position, size and decoded data.
	/// </summary>
	public class Co460BarcodeBlock
		:PhysicalCardData
	{
		#region variables
		

		private Co460.RecordingType			_recordingType;
		private Co460.TicketSide			_readSide;
		private int							_readDensity = 0;
		private byte						_readError = 0;
		private byte						_blockError = 0;
		private byte						_lineThickness = 1;
		private int							_xPos = 0;
		private int							_yPos = 0;
		private int							_height = 100;
		private Co460.BarcodeDirection		_direction;
		private bool						_border = false;
		private byte[]						_blockData = new byte[0];
		#endregion


		#region properties

		/// <summary>
		/// type of the recording-code
		/// </summary>
		public Co460.RecordingType RecordingType
		{
			get { return _recordingType; }
			set { _recordingType = value; }
		}

			
		/// <summary>
		/// side of the ticket to read
		/// </summary>
		/// <value> you have to set the value explicitly
		///			before reading - otherwise a <code>DeviceException</code> with
		///			the error code <code>DeviceErrorCode.MessageInvalidParameter</code>
		///			will be thrown </value>
		/// <exception cref="DeviceException"> error code <code>DeviceErrorCode.MessageInvalidParameter</code> </exception>
		public Co460.TicketSide	ReadSide
		{
			get { return _readSide; }
			set 
			{ 
				// Dontcare is refused, so reading needs an explicit side; since the field has no
				// initializer, a block that is never assigned keeps the enum's default value.
				if (value == Co460.TicketSide.Dontcare) // is same as without import, makes no sense when reading
					throw new DeviceException(DeviceErrorCode.MessageInvalidParameter);

				_readSide = value; 
			}
		}

		/// <summary>
		/// Read density in 0.1mm
		/// </summary>
		/// <value> default is 0 </value>
		public int ReadDensity
		{
			get { return _readDensity; }
			set { _readDensity = value; }
		}

		/// <summary>
		/// error code
		/// </summary>
		/// <value> default is 0 </value>
		public byte ReadError
		{
			get { return _readError; }
			set { _readError = value; }
		}

		/// <summary>
		/// barcode block error
		/// </summary>
		/// <value> 0 = no error, 0x80 = treat the error as warning 
		///			everything else is a real error - default is 0</value>
		public byte BlockError
		{
			get { return _blockError; }
			set { _blockError = value; }
		}
	
		/// <summary>
		/// X-position (from the leading edge of the ticket)
		/// </summary>
		/// <value> should be a value greater than or equal 0 - default is 0 </value>
		/// <exception cref="ArgumentException"> if X is less than 0 - 
		///			forbid setting negative value </exception>
		public int PositionX
		{
			get { return _xPos; }
			set 
			{ 
				if (value < 0)
					throw new ArgumentException("x-position must not be less than 0", "value");
				_xPos = value; 
			}
		}

		/// <summary>
		/// Y-position (from the left edge of the ticket)
		/// </summary>
		/// <value> should be a value greater than or equal 0 - default is 0 </value>
		/// <exception cref="ArgumentException"> if Y is less than 0 - 
		///			forbid setting negative value </exception>
		public int PositionY
		{
			get { return _yPos; }
			set 
			{ 
				if (value < 0)
					throw new ArgumentException("y-position must not be less than 0", "value");
				_yPos = value; 
			}
		}


		/// <summary>
		/// reading direction
		/// </summary>
		public Co460.BarcodeDirection Direction
		{
			get { return _direction; }
			set { _direction = value; }
		}


		/// <summary>
		/// if set ... a box will be drawn around the readed block
		/// </summary>
		public bool	Border
		{
			get { return _border; }
			set { _border = value; }
		}


		/// <value>
		/// Line thickness 1..4 (default 1)
		/// </value>
		public byte Thickness
		{
			get
			{ 
				return _lineThickness;
			}
			set
			{
				// value is byte, negative values not possible
				if (value < 1)
				{
					_lineThickness = 1;
				}
				else if (value > 4)
				{
					_lineThickness = 4;
				}
				else
				{
					_lineThickness = value;
				}
			}
			
		}
	
		/// <summary>
		/// Height in 0.1mm (default 100)
		/// </summary>
		/// <value> default is 100 </value>
		public int Height
		{
			get { return _height; }
			set { _height = value; }
		}


		/// <summary>
		/// the read data
		/// </summary>
		/// <exception cref="ArgumentNullException"> the value parameter can not be null </exception>
		public byte[] BlockData
		{
			get { return _blockData; }
			set 
			{ 
				// not really a readonly-property but we do not deliver empty members in case
				// of setting to null
				if (value == null)
					throw new ArgumentNullException("value");

                _blockData = value;
			}
		}

		#endregion
		#region overrides
		public override string ToString()
		{
			return Encoding.ASCII.GetString(_blockData);
		}

		public override string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("Co460BarcodeBlock {");
			sb.Append(" RecordingType=");
			sb.Append(_recordingType.ToString());
			sb.Append(" ReadSide=");
			sb.Append(_readSide.ToString());
			sb.Append(" ReadDensity=");
			sb.Append(_readDensity.ToString());
			// ReadError is listed only when non-zero, while 0x80 in BlockError is shown as a
			// warning and not as a number.
			if (_readError != 0)
			{
				sb.Append(" ReadError=");
				sb.Append(_readError.ToString());
			}
			sb.Append(" Height=");
			sb.Append(_height.ToString());
			sb.Append(" Pos=");
			sb.Append(_xPos.ToString());
			sb.Append("/");
			sb.Append(_yPos.ToString());
			sb.Append(" Thickness=");
			sb.Append(_lineThickness.ToString());
			if (_blockError == 128)
			{
				sb.Append(" BlockError=0x80 (treat error as warning)");
			}
			else if (_blockError != 0)
			{
				sb.Append(" BlockError=");
				sb.Append(_blockError.ToString());
			}
			sb.Append(" Data=(");
      sb.Append(Encoding.ASCII.GetString(_blockData));
			sb.Append(") }");

			return sb.ToString();
		}
		#endregion
	}
}
