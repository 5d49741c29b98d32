using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using TorvoZo.Oss.Common.Ticketing;

namespace TorvoZo.Oss.DataCarriers
{
	/// <summary>
	/// data container to store a barcode print information
	/// </summary>
	/// <remarks>
	/// This class holds the position and dimension information for a barcode
	///	at a given print result.
	/// It implements the <see cref="ICloneable"/> interface and provides a copy ctor.
	/// </remarks>
	[Serializable]
	public class BarcodePosition : ICloneable
	{
		#region Obsolete Factory Methods
		[Obsolete("use same method in 'BarcodePositionHelper' instead!")]
		public static BarcodePosition CreateMainBarcodeDefaultPosition() { return new BarcodePosition(); }

		[Obsolete("use same method in 'BarcodePositionHelper' instead!")]
		public static BarcodePosition CreatePaymentBarcodeDefaultPosition()
		{
			BarcodePosition pos = new BarcodePosition();
			pos.X = 7;
			// Starts from the default y of 65, so the payment barcode lands at y 53.
			pos.Y -= 12;
			pos.Width = 50;
			pos.Height = 10;
			pos.Alignment = StringAlignment.Near;
			return pos;
		}
		#endregion

		#region constructors
		/// <summary>
		/// creates a new instance of the <see cref="BarcodePosition"/> class
		/// </summary>
		/// <remarks>
		/// use this constructor if you want to work with default values,
		/// which makes sense if you are using a specific print region. Let the
		/// print engine calculate the proper position or check the description
		/// at <see cref="X"/>, <see cref="Y"/>, <see cref="Width"/>, <see cref="Height"/>
		/// for information about default values. 
		/// </remarks>
		public BarcodePosition() { }

		public BarcodePosition(PointF pos, SizeF size, float angle, StringAlignment alignment)
		{
			// copy
			_alignment = alignment;
			_xPosition = pos.X;
			_yPosition = pos.Y;
			_width = size.Width;
			_height = size.Height;
			_angle = angle;

			_printDirection = BarcodeDirection.Unknown;
			// Only exact multiples of 90 from 0 to 270 map to a direction; any other angle,
			// including negative or 360, leaves the direction Unknown.
			if (angle == 0)
			{
				_printDirection = BarcodeDirection.LeftToRight;
			}
			else if (angle == 180)
			{
				_printDirection = BarcodeDirection.RightToLeft;
			}
			else if (angle == 90)
			{
				_printDirection = BarcodeDirection.TopToBottom;
			}
			else if (angle == 270)
			{
				_printDirection = BarcodeDirection.BottomToTop;
			}
		}

		/// <summary>
		/// this ctor will create a new instance to store de properties of a <see cref="BarcodePosition"/>
		/// </summary>
		/// <param name="xPos">x-position of barcode, indicates the top left position</param>
		/// <param name="yPos">y-position of barcode, indicates the top left position</param>
		/// <param name="width">width of barcode (is going to be defined by this position dependend by the angle and the destination media.</param>
		/// <param name="height">barcode height, will be retrieved as - lets say - EAN barcode height</param>
		/// <param name="direction">barcode direction, only vertical or horizontal based on unit <see cref="BarcodeDirection"/></param>
		/// <param name="alignment">defines how the barcode should be aligned.</param>
		public BarcodePosition(
			float xPos, 
			float yPos, 
			float width, 
			float height, 
			BarcodeDirection direction,
			StringAlignment alignment)
		{
			// Unknown is refused because no angle can be derived from it.
			if (direction == BarcodeDirection.Unknown)
			{
				throw new ArgumentException("Printing direction 'BarcodeDirection.Unknown' is not allowed!", "direction");
			}

			// copy
			_alignment = alignment;
			_xPosition = xPos;
			_yPosition = yPos;
			_width = width;
			_height = height;
			_printDirection = direction;
			// This and the copy constructor write the fields directly, so negative positions or
			// sizes are not rejected as the setters would.
			_angle = 0;

			// parse angle parameter!
			switch(direction)
			{
				case BarcodeDirection.LeftToRight:
					_angle = 0;
					break;
				case BarcodeDirection.RightToLeft:
					_angle = 180;
					break;
				case BarcodeDirection.TopToBottom:
					_angle = 90;
					break;
				case BarcodeDirection.BottomToTop:
					_angle = 270;
					break;
			}
		}

		public BarcodePosition(
			PointF pos, 
			SizeF size,
			BarcodeDirection direction,
			StringAlignment alignment)
		{
			if (direction == BarcodeDirection.Unknown)
			{
				throw new ArgumentException("Printing direction 'BarcodeDirection.Unknown' is not allowed!", "direction");
			}

			// copy
			_alignment = alignment;
			_xPosition = pos.X;
			_yPosition = pos.Y;
			_width = size.Width;
			_height = size.Height;
			_printDirection = direction;
			_angle = 0;

			// parse angle parameter!
			switch(direction)
			{
				case BarcodeDirection.LeftToRight:
					_angle = 0;
					break;
				case BarcodeDirection.RightToLeft:
					_angle = 180;
					break;
				case BarcodeDirection.TopToBottom:
					_angle = 90;
					break;
				case BarcodeDirection.BottomToTop:
					_angle = 270;
					break;
			}
		}

		public BarcodePosition(BarcodePosition obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj", "specified object must not be a null reference!");

			// copy ALL values!
			_angle = obj._angle;
			_printDirection = obj._printDirection;
			_alignment = obj._alignment;
			_xPosition = obj._xPosition;
			_yPosition = obj._yPosition;
			_width = obj.Width;
			_height = obj.Height;
		}
		#endregion

		#region public properties
		/// <summary>
		/// Read-only: the angle is fixed at construction to stay consistent with PrintDirection.
		/// </summary>
		public float Angle{ get { return _angle; } }
		
		/// <summary>
		/// x-position of barcode, indicates the top left position
		/// </summary>
		/// <remarks>
		/// The <i>default</i> value is here 1mm as x-position is assumed as nice center in 'portrait'
		/// ticket/balnko printing.
		/// </remarks>
		public float X
		{
			set
			{
				if (value<0)
				{
					throw new ArgumentException("x-position must not be less than null", "value");
				}
				_xPosition = value;
			}
			get
			{
				return _xPosition;
			}
		}

		/// <summary>
		/// y-position of barcode, indicates the top left position
		/// </summary>
		/// <remarks>
		/// The <i>default</i> value is here 65mm as y-position is assumed as nice bottom offset in 'portrait' 
		/// ticket/balnko printing.
		/// </remarks>
		public float Y
		{
			set
			{
				if (value<0)
				{
					throw new ArgumentException("y-position must not be less than null", "value");
				}
				_yPosition = value;
			}
			get
			{
				return _yPosition;
			}
		}
		
		/// <summary>
		/// barcode height, will be retrieved as - lets say - EAN barcode height
		/// </summary>
		/// <remarks>
		/// The <i>default</i> value is set to 10mm as optimized height for  
		/// ticket/balnko printing.
		/// </remarks>
		public float Height
		{
			set
			{
				if (value<0)
				{
					throw new ArgumentException("barcode height must not be less than 0", "value");
				}
				_height = value;
			}
			get
			{
				return _height;
			}
		}
		
		/// <summary>
		/// barcode width (is going to be defined by this position dependend by the angle and the destination media.)
		/// </summary>
		/// <remarks>
		/// The <i>default</i> value is set to 53mm as optimized width for  
		/// ticket/balnko printing. This is as result of print margines and ticket settings.
		/// </remarks>
		public float Width
		{
			set 
			{
				if (value<0)
				{
					throw new ArgumentException("barcode width must not be less than 0", "value");
				}
				_width = value;
			}
			get
			{
				return _width;
			}
		}
		
		/// <summary>
		/// barcode direction, only vertical or horizontal
		/// </summary>
		/// <remarks><c>BarcodeDirection</c> uses values to determine the barcode label direction</remarks>
		/// <seealso cref="BarcodeDirection"/>
		public BarcodeDirection PrintDirection
		{
			get{ return _printDirection;}
		}

		/// <summary>
		/// defines how the barcode should be aligned
		/// </summary>
		public StringAlignment Alignment
		{
			set{ _alignment = value;}
			get{ return _alignment;}
		}
		#endregion

		#region private members
		/// <summary>
		/// Defaults are in millimetres per the property remarks: a 53 by 10 barcode at x 1, y 65,
		/// left to right with angle 0.
		/// </summary>
		private float				_xPosition = 1;
		private float				_yPosition = 65;
		private float				_height = 10;
		private float				_width = 53;
		private float				_angle;
		private BarcodeDirection	_printDirection = BarcodeDirection.LeftToRight;
		private StringAlignment		_alignment = StringAlignment.Center;
		#endregion

		#region ICloneable Members
		public object Clone()
		{
			return new BarcodePosition(this);
		}

		object ICloneable.Clone()
		{
			return new BarcodePosition(this);
		}
		#endregion
	}

	public static class BarcodePositionHelper
	{
		#region static factory methods

		public static BarcodePosition CreateMainBarcodeDefaultPosition() { return new BarcodePosition(); }

		public static BarcodePosition CreatePaymentBarcodeDefaultPosition()
		{
			BarcodePosition pos = new BarcodePosition();
			pos.X = 7;
			pos.Y -= 12;
			pos.Width = 50;
			pos.Height = 10;
			pos.Alignment = StringAlignment.Near;
			return pos;
		}

		public static BarcodePosition CreateBarcodePosition(
			PointF pos, 
			SizeF size,
			float angle,
			RotationMode rotationMode,
			StringAlignment alignment)
		{
			// With angle zero no rotation is applied and the position is kept as given.
			BarcodePosition retVal = new BarcodePosition();

			if (angle == 0)
			{
				retVal = new BarcodePosition(pos, size, angle, alignment);
			}
			else
			{
				using (Matrix rotation = new Matrix())
				{
					// create point for rotation center
					PointF rotationCenter = new PointF();
					// TopLeft mode rotates about the top-left corner, which leaves the position
					// unchanged; other modes rotate about the centre of the box.
					if (rotationMode == RotationMode.TopLeft)
					{
						rotationCenter = new PointF(pos.X, pos.Y);
					}
					else
					{
						// For example pos 10,20 and size 40,10 give the centre 30,25; a 180 degree
						// turn moves pos to 50,30.
						rotationCenter = new PointF(pos.X + (size.Width/2), pos.Y + (size.Height/2));
					}

					// transform rotation point into new pos!
					rotation.RotateAt(angle, rotationCenter);
					PointF[] points = new PointF[] { pos };
					// Only the corner point moves; the size is stored unrotated and the angle
					// carries the turn.
					rotation.TransformPoints(points);
					PointF newPos = points[0];

					// create position
					retVal = new BarcodePosition(newPos, size, angle, alignment);
				}
			}

			return retVal;
		}

		#endregion
	}
}
