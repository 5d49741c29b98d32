// Written from its callers (the first commit names it but does not hold it): the base of the items
// of a print mask (text, bitmap, rectangle). Geometry is kept in millimetres and turned into
// pixels at the resolution of the graphics painted on.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;

namespace TorvoZo.Oss.Common.Ticketing
{
	/// <summary>
	/// Base class of the items of a print mask.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(PrintMaskItemText))]
	[XmlInclude(typeof(PrintMaskItemBitmap))]
	[XmlInclude(typeof(PrintMaskItemRectangle))]
	public abstract class PrintMaskItem : IDisposable
	{
		private PointF _location;
		private SizeF _size;
		private float _angle;
		private RotationMode _rotationCenter = RotationMode.Centered;
		private Color _frameColor = Color.Empty;
		private PrintMaskUsage _usage = PrintMaskUsage.Default;

		[NonSerialized]
		private bool _disposed;

		/// <summary>
		/// Needed by the XmlSerializer.
		/// </summary>
		protected PrintMaskItem()
		{
		}

		/// <param name="location">top left edge in mm, relative to the print mask</param>
		/// <param name="size">size in mm</param>
		/// <param name="angle">angle in degrees</param>
		/// <param name="rotationCenter">point the item turns about</param>
		/// <param name="frameColor">frame colour; Color.Empty draws no frame</param>
		/// <param name="usage">print mask usage the item is meant for</param>
		protected PrintMaskItem(PointF location, SizeF size, float angle, RotationMode rotationCenter, Color frameColor, PrintMaskUsage usage)
		{
			_location = location;
			_size = size;
			_angle = angle;
			_rotationCenter = rotationCenter;
			_frameColor = frameColor;
			_usage = usage;
		}

		/// <summary>
		/// Copies the geometry, frame and usage of the template item.
		/// </summary>
		protected PrintMaskItem(PrintMaskItem printItem)
		{
			if (printItem == null)
				throw new ArgumentNullException("printItem");

			_location = printItem._location;
			_size = printItem._size;
			_angle = printItem._angle;
			_rotationCenter = printItem._rotationCenter;
			_frameColor = printItem._frameColor;
			_usage = printItem._usage;
		}

		public PointF Location
		{
			get { return _location; }
			set { _location = value; }
		}

		public SizeF Size
		{
			get { return _size; }
			set { _size = value; }
		}

		/// <summary>
		/// Area of the item in mm.
		/// </summary>
		[XmlIgnore]
		public RectangleF Rectangle
		{
			get { return new RectangleF(_location, _size); }
		}

		public float Angle
		{
			get { return _angle; }
			set { _angle = value; }
		}

		public RotationMode RotationCenter
		{
			get { return _rotationCenter; }
			set { _rotationCenter = value; }
		}

		public PrintMaskUsage Usage
		{
			get { return _usage; }
			set { _usage = value; }
		}

		[XmlIgnore]
		public Color FrameColor
		{
			get { return _frameColor; }
			set { _frameColor = value; }
		}

		/// <summary>
		/// XML form of FrameColor, written like PrintMaskItemRectangle.FillColorString.
		/// </summary>
		[XmlElement("FrameColor")]
		public string FrameColorString
		{
			get
			{
				if (_frameColor.IsNamedColor)
					return _frameColor.Name;

				return _frameColor.ToArgb().ToString();
			}
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					long number;
					if (long.TryParse(value, System.Globalization.NumberStyles.Integer, null, out number))
						_frameColor = Color.FromArgb((int)number);
					else
						_frameColor = Color.FromName(value);
				}
			}
		}

		protected bool Disposed
		{
			get { return _disposed; }
		}

		/// <summary>
		/// Location in pixels at the given resolution.
		/// </summary>
		public Point CalculateLocation(float dpiX, float dpiY)
		{
			return new Point((int)Math.Round(_location.X * dpiX / 25.4f), (int)Math.Round(_location.Y * dpiY / 25.4f));
		}

		/// <summary>
		/// Size in pixels at the given resolution.
		/// </summary>
		public Size CalculateSize(float dpiX, float dpiY)
		{
			return new Size((int)Math.Round(_size.Width * dpiX / 25.4f), (int)Math.Round(_size.Height * dpiY / 25.4f));
		}

		/// <summary>
		/// Area in pixels at the given resolution.
		/// </summary>
		public Rectangle CalculateRectangle(float dpiX, float dpiY)
		{
			return new Rectangle(CalculateLocation(dpiX, dpiY), CalculateSize(dpiX, dpiY));
		}

		/// <summary>
		/// Draws the frame of the item, turned by its angle; nothing when the frame colour is empty
		/// or transparent.
		/// </summary>
		protected void DrawFrame(Graphics graphics, RotationMode rotationMode)
		{
			if (graphics == null)
				throw new ArgumentNullException("graphics");

			if (_frameColor.IsEmpty || _frameColor.A == 0)
				return;

			using (Pen pen = new Pen(_frameColor))
			{
				GraphicsHelper.DrawRectangle(graphics, pen, CalculateRectangle(graphics.DpiX, graphics.DpiY), _angle, rotationMode);
			}
		}

		/// <summary>
		/// Paints the item onto the graphics of the print image.
		/// </summary>
		internal abstract void PaintItem(Graphics graphics, PixelFormat pixelFormat);

		/// <summary>
		/// Returns a copy of this template with its placeholders filled from the data provider.
		/// </summary>
		public abstract PrintMaskItem CreateCompleted(IPrintMaskDataProvider dataProvider);

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			_disposed = true;
		}
	}
}
