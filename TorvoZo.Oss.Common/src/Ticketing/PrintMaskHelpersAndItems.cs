using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace TorvoZo.Oss.Common.Ticketing
{
	#region GraphicsHelper

	/// <summary>
	/// Helper class for drawing
	/// </summary>
	public class GraphicsHelper
	{
		/// <summary>
		/// Draws a text.
		/// </summary>
		/// <param name="graphics">graphics context</param>
		/// <param name="text">text to be drawn</param>
		/// <param name="font">font to be used</param>
		/// <param name="brush">brush to be used</param>
		/// <param name="rect">area to be used</param>
		/// <param name="format">string format related to the text</param>
		/// <param name="angle">angle of the text</param>
		/// <param name="rotationMode">rotation mode</param>
		public static void DrawString( Graphics graphics, string text, Font font,
			Brush brush, Rectangle rect, StringFormat format, float angle, RotationMode rotationMode )
		{
			if ( graphics == null )
				throw new ArgumentNullException( "graphics" );

			// The unrotated case draws straight into rect and leaves the transform untouched.
			if ( angle == 0f )
			{
				graphics.DrawString( text, font, brush, rect, format );
			}
			else
			{
				// The current transform is saved because translate and rotate add to it, and it
				// must be restored for the items drawn later.
				System.Drawing.Drawing2D.Matrix oldTransform = graphics.Transform;

				if ( rotationMode == RotationMode.TopLeft )
				{
					graphics.TranslateTransform( rect.Left, rect.Top );
				}
				else
				{
					// Centered mode rotates about the middle of rect. For example, rect
					// (10,20,100,40) moves the origin to (60,40). Integer division drops the half
					// pixel for odd sizes.
					graphics.TranslateTransform( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2 );
				}
				graphics.RotateTransform( angle );

				Rectangle newRect;

				if ( rotationMode == RotationMode.TopLeft )
				{
					newRect = new Rectangle( 0, 0, rect.Width, rect.Height );
				}
				else
				{
					// This places the same rect around the new origin, e.g. (-50,-20,100,40), so
					// rotating turns it about its own center.
					newRect = new Rectangle( -rect.Width / 2, -rect.Height / 2, rect.Width, rect.Height );
				}

				graphics.DrawString( text, font, brush, newRect , format );

				graphics.Transform = oldTransform;
			}
		}

		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="graphics">graphics context</param>
		/// <param name="pen">pen to be used</param>
		/// <param name="rect">rectangle to be drawn</param>
		/// <param name="angle">angle of the rectangle's content </param>
		/// <param name="rotationMode">rotation mode </param>
		public static void DrawRectangle( Graphics graphics, Pen pen, Rectangle rect,
			float angle, RotationMode rotationMode )
		{
			if ( graphics == null )
				throw new ArgumentNullException( "graphics" );

			if ( angle == 0f )
			{
				graphics.DrawRectangle( pen, rect );
			}
			else
			{
				// The rotation steps here are the same as in DrawString, and the saved transform
				// is restored afterwards.
				System.Drawing.Drawing2D.Matrix oldTransform = graphics.Transform;

				if ( rotationMode == RotationMode.TopLeft )
				{
					graphics.TranslateTransform( rect.Left, rect.Top );
				}
				else
				{
					graphics.TranslateTransform( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2 );
				}
				graphics.RotateTransform( angle );

				Rectangle newRect;

				if ( rotationMode == RotationMode.TopLeft )
				{
					newRect = new Rectangle( 0, 0, rect.Width, rect.Height );
				}
				else
				{
					newRect = new Rectangle( -rect.Width / 2, -rect.Height / 2, rect.Width, rect.Height );
				}

				graphics.DrawRectangle( pen, newRect );

				graphics.Transform = oldTransform;
			}
		}

		/// <summary>
		/// Draws an area.
		/// </summary>
		/// <param name="graphics">graphics context</param>
		/// <param name="brush">brush to be used</param>
		/// <param name="rect">rectangle to be filled</param>
		/// <param name="angle">angle of the rectangle's content</param>
		/// <param name="rotationMode">rotation mode</param>
		public static void DrawArea( Graphics graphics, Brush brush, Rectangle rect,
			float angle, RotationMode rotationMode )
		{
			if ( graphics == null )
				throw new ArgumentNullException( "graphics" );

			if ( angle == 0f )
			{
				graphics.FillRectangle( brush, rect );
			}
			else
			{
				// The rotation steps here are the same as in DrawString, and the saved transform
				// is restored afterwards.
				Matrix oldTransform = graphics.Transform;

				if ( rotationMode == RotationMode.TopLeft )
				{
					graphics.TranslateTransform( rect.Left, rect.Top );
				}
				else
				{
					graphics.TranslateTransform( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2 );
				}
				graphics.RotateTransform( angle );

				Rectangle newRect;

				if ( rotationMode == RotationMode.TopLeft )
				{
					newRect = new Rectangle( 0, 0, rect.Width, rect.Height );
				}
				else
				{
					newRect = new Rectangle( -rect.Width / 2, -rect.Height / 2, rect.Width, rect.Height );
				}

				graphics.FillRectangle( brush, newRect );

				graphics.Transform = oldTransform;
			}
		}

		/// <summary>
		/// Draws a bitmap.
		/// </summary>
		/// <param name="graphics">graphics context</param>
		/// <param name="bitmap">bitmap to be drawn</param>
		/// <param name="rect">rectangle to be used</param>
		/// <param name="angle">angle of the rectangle's content</param>
		/// <param name="rotationMode">rotation mode</param>
		public static void DrawBitmap( Graphics graphics, Image bitmap, Rectangle rect,
			float angle, RotationMode rotationMode )
		{
			if ( graphics == null )
				throw new ArgumentNullException( "graphics" );

			// A null image draws nothing and does not throw.
			if ( bitmap != null )
			{
				if ( angle == 0f )
				{
					graphics.DrawImage( bitmap, rect );
				}
				else
				{
					// The rotation steps here are the same as in DrawString, and the saved
					// transform is restored afterwards.
					Matrix oldTransform = graphics.Transform;

					if ( rotationMode == RotationMode.TopLeft )
					{
						graphics.TranslateTransform( rect.Left, rect.Top );
					}
					else
					{
						graphics.TranslateTransform( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2 );
					}
					graphics.RotateTransform( angle );

					Rectangle newRect;

					if ( rotationMode == RotationMode.TopLeft )
					{
						newRect = new Rectangle( 0, 0, rect.Width, rect.Height );
					}
					else
					{
						newRect = new Rectangle( -rect.Width / 2, -rect.Height / 2, rect.Width, rect.Height );
					}

					graphics.DrawImage( bitmap, newRect );

					graphics.Transform = oldTransform;
				}
			}
		}
	}
	#endregion

	#region PrintMaskHelper

	/// <summary>
	/// Class providing static methods for all classes in the context of printing
	/// </summary>
	public class PrintMaskHelper
	{
		#region Static Methods

		/// <summary>
		/// Returns a resolved PrintMask via dataprovider and a printMaskTemplate
		/// </summary>
		/// <param name="printMaskTemplate">the printMask template to be used</param>
		/// <param name="dataProvider">the dataProvider to be used</param>
		/// <returns>a resolved print mask</returns>
		public static PrintMask ResolvePlaceHolders( PrintMask printMaskTemplate, IPrintMaskDataProvider dataProvider )
		{
			return PrintMask.ResolvePlaceHolders( printMaskTemplate, dataProvider );
		}


        /// <summary>
        /// Creates a bitmap for a collection of printMasks
        /// </summary>
        /// <param name="printMasks">array of print masks to be painted on one bitmap</param>
        /// <param name="width">the width for the resulting bitmap</param>
        /// <param name="height">the height for the resulting bitmap</param>
        /// <param name="dpiX">the horizontal resolution for the resulting bitmap</param>
        /// <param name="dpiY">the vertial resolution for the resulting bitmap</param>
        /// <param name="offsetX">position (in printer coordinates) for the left border of the printed bitmap.</param>
        /// <param name="offsetY">y position (in printer coordinates) for the left border of the printed bitmap.</param>
        /// <returns>bitmap containg all printed masks</returns>
		[ SuppressMessage( "Microsoft.Reliability", "CA2000:Dispose objects before losing scope" ) ]
		public static System.Drawing.Bitmap CreatePrintImage( ICollection<PrintMask> printMasks, int width,
            int height, float dpiX, float dpiY, float offsetX, float offsetY)
		{
			if ( printMasks == null )
				throw new ArgumentNullException( "printMasks" );

			Bitmap printBitmap = null; // with 24Bit/Pixel depth for partial printing

			// The lock serializes bitmap creation and painting across all callers. The returned
			// bitmap belongs to the caller, who must dispose it.
			lock ( _createImprintSynchronizer )
			{

				printBitmap = new Bitmap( width, height, PixelFormat.Format24bppRgb );
				printBitmap.SetResolution( dpiX, dpiY );

				using ( System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage( printBitmap ) )
				{
				    graphics.PageUnit = GraphicsUnit.Pixel;
                    // The offsets are in millimetres and are converted to pixels at 25.4 mm per
                    // inch. For example, 10 mm at 300 dpi shifts about 118 pixels. Every mask is
                    // painted with this shift.
                    graphics.TranslateTransform(offsetX * dpiX / 25.4f, offsetY * dpiY / 25.4f);
					// hint for the antialiasing mode for text (could be "AntiAlias" too - which would be slower and less nice ?)
					graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
					graphics.InterpolationMode = InterpolationMode.NearestNeighbor; // "nearest neighbour" also for bitmaps...
					graphics.SmoothingMode = SmoothingMode.None; // no "slanted" edges...

					// A new 24bpp bitmap starts zeroed, which is black, so the page is cleared to
					// white before any mask paints.
					graphics.Clear( Color.White ); // Background!

					foreach ( PrintMask printMask in printMasks )
					{
						// Null entries in the collection are skipped. The masks paint in
						// collection order, so later masks draw over earlier ones.
						if ( printMask != null )
							printMask.PaintMask( graphics );
					}
				}
			}

			return printBitmap;
		}

		/// <summary>
		/// Creates a bitmap for a printMask
		/// </summary>
		/// <param name="printMask">the print mask to be printed</param>
		/// <param name="width">the width for the resulting bitmap</param>
		/// <param name="height">the height for the resulting bitmap</param>
		/// <param name="dpiX">the horizontal resolution for the resulting bitmap</param>
        /// <param name="dpiY">the vertial resolution for the resulting bitmap</param>
        /// <param name="offsetX">position (in printer coordinates) for the left border of the printed bitmap.</param>
        /// <param name="offsetY">y position (in printer coordinates) for the left border of the printed bitmap.</param>
		/// <returns></returns>
		[ SuppressMessage( "Microsoft.Reliability", "CA2000:Dispose objects before losing scope" ) ]
		public static System.Drawing.Bitmap CreatePrintImage( PrintMask printMask, int width, int height,
			float dpiX, float dpiY, float offsetX, float offsetY )
		{
			if ( printMask == null )
				throw new ArgumentNullException( "printMask" );

			Bitmap printBitmap = null;

			// Single-mask variant with the same lock, setup and caller ownership as the collection
			// overload.
			lock ( _createImprintSynchronizer )
			{

				printBitmap = new Bitmap( width, height, PixelFormat.Format24bppRgb );
				printBitmap.SetResolution( dpiX, dpiY );

				using ( System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage( printBitmap ) )
				{
				    graphics.PageUnit = GraphicsUnit.Pixel;
                    // The same millimetre-to-pixel offset as the collection overload applies here.
                    graphics.TranslateTransform(offsetX * dpiX / 25.4f, offsetY * dpiY / 25.4f);
					// hint for the antialiasing mode for text (could be "AntiAlias" too - which would be slower and less nice ?)
					graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
					graphics.InterpolationMode = InterpolationMode.NearestNeighbor; // "nearest neighbour" also for bitmaps...
					graphics.SmoothingMode = SmoothingMode.None; // no "slanted" edges...

					graphics.Clear( Color.White ); // Background!

					printMask.PaintMask( graphics );
				}
			}
			return printBitmap;
		}

		#region FindPrintMaskItemTextWithPlaceHolder, CollectPrintMaskItemTextForPlaceHolder

		/// <summary>
		/// first searches in all print mask items of all local print masks, after that in the base print masks
		/// for print mask items with text having a certain place holder
		/// </summary>
		public static PrintMaskItemText FindPrintMaskItemTextWithPlaceHolder( PrintMask printMaskTemplate,
			PrintItemTextPlaceHolders placeHolder )
		{
			PrintMaskItemText returnedItem = null;
			PrintMaskItemText item;
			// Only the first matching item is returned. The local items always win over any item
			// in the base mask.
			foreach ( PrintMaskItem tempItem in printMaskTemplate.PrintMaskItems )
			{
				item = tempItem as PrintMaskItemText;
				if ( item != null && item.PrintMaskItemTextContainsPlaceHolder( placeHolder, printMaskTemplate.PrintMaskUsage ) )
				{
					returnedItem = item;
					break;
				}
			}
			// The base chain is searched recursively only when nothing matches locally. The result
			// is null if no mask in the chain matches.
			if ( returnedItem == null && printMaskTemplate.BasePrintMask != null )
			{
				returnedItem = FindPrintMaskItemTextWithPlaceHolder( printMaskTemplate.BasePrintMask, placeHolder );
			}
			return returnedItem;
		}

		/// <summary>
		/// Collects all print mask items of all local print masks that have a text with a certain place holder
		/// </summary>
		public static List<PrintMaskItemText> CollectPrintMaskItemTextForPlaceHolder( PrintMask printMaskTemplate,
			PrintItemTextPlaceHolders placeHolder )
		{
			List<PrintMaskItemText> returnList = new List<PrintMaskItemText>();
			PrintMaskItemText item;
			foreach ( PrintMaskItem tempItem in printMaskTemplate.PrintMaskItems )
			{
				item = tempItem as PrintMaskItemText;
				if ( item != null && item.PrintMaskItemTextContainsPlaceHolder( placeHolder, printMaskTemplate.PrintMaskUsage ) )
				{
					returnList.Add( item );
				}
			}
			// The base mask's result replaces the empty local list and is not merged with it. If
			// any local item matches, the base items are never collected.
			if ( returnList.Count == 0 && printMaskTemplate.BasePrintMask != null )
			{
				returnList = CollectPrintMaskItemTextForPlaceHolder( printMaskTemplate.BasePrintMask, placeHolder );
			}
			return returnList;
		}
		#endregion

		#endregion

		#region private fields

		/// <summary>
		/// object needed for thread safe creation of the printBitmap
		/// </summary>
		private static Object _createImprintSynchronizer = new Object();

		#endregion
	}

	#endregion

	#region PrintMaskItemBitmap

    /// <summary>
    /// Bitmap item of a print mask
    /// </summary>
    [Serializable]
    public class PrintMaskItemBitmap : PrintMaskItem
    {
        #region private fields

        /// <summary>
        /// The cached render data is not serialized. After deserialization _convertedBitmap is
        /// null, which forces a rebuild on the first paint.
        /// </summary>
        [NonSerialized]
        private Bitmap _convertedBitmap;

        [NonSerialized]
        private Rectangle _bitmapArea = new Rectangle(0, 0, 0, 0);

        [NonSerialized]
        private PixelFormat _lastPixelFormat;

        private Bitmap _bitmap;

        private PrintItemBitmapPlaceHolders _placeHolder;

        #endregion

        #region constructors

        /// <summary>
        /// Do not use this constructor!
        /// This constructor is only needed for the XmlSerializer to work.
        /// Do not use this constructor!
        /// </summary>
        internal PrintMaskItemBitmap( )
        {

        }

        /// <summary>
        /// Creates a new PrintMaskItemBitmap.
        /// </summary>
        /// <param name="placeHolder">predefined bitmap to be drawn</param>
        /// <param name="location">location (top left edge) relative to the printMask</param>
        /// <param name="size">size relative to the printMask</param> 
        /// <param name="angle">angle in degrees</param>
        /// <param name="frameColor">frame color</param>
        /// <param name="usage">print mask usage</param>
        public PrintMaskItemBitmap( PrintItemBitmapPlaceHolders placeHolder, PointF location, SizeF size,
            float angle, Color frameColor, PrintMaskUsage usage )
            : base( location, size, angle, RotationMode.Centered, frameColor, usage )
        {
            // A placeholder item holds no bitmap until CreateCompleted fetches one from the data
            // provider.
            _placeHolder = placeHolder;
        }

        /// <summary>
        /// Creates a new PrintMaskItemBitmap.
        /// </summary>
        /// <param name="bitmap">bitmap to be drawn (must not be null)</param>
        /// <param name="location">location (top left edge) relative to the printMask</param>
        /// <param name="size">size relative to the printMask</param> 
        /// <param name="angle">angle in degrees</param>
        /// <param name="frameColor">frame color</param>
        /// <param name="usage">print mask usage</param>
        public PrintMaskItemBitmap( Bitmap bitmap, PointF location, SizeF size,
            float angle, Color frameColor, PrintMaskUsage usage  ) : base ( location, size, angle,
            RotationMode.Centered, frameColor, usage )
        {
			if ( bitmap == null )
				throw new ArgumentNullException( "bitmap", "specified bitmap must not be null!" );

            // The item keeps its own clone, so the caller may dispose its bitmap, and Dispose here
            // never touches the caller's instance.
            _bitmap = (Bitmap) bitmap.Clone(); // own copy of this bitmap
        }

		/// <summary>
		/// Creates a new PrintMaskItemBitmap.
		/// </summary>
		/// <param name="bitmap">bitmap to be drawn (must not be null)</param>
		/// <param name="location">location (top left edge) relative to the printMask</param>
		/// <param name="size">size relative to the printMask</param> 
		/// <param name="angle">angle in degrees</param>
		/// <param name="frameColor">frame color</param>
		public PrintMaskItemBitmap( Bitmap bitmap, PointF location, SizeF size,
			float angle, Color frameColor ) : base ( location, size, angle,
			RotationMode.Centered, frameColor, PrintMaskUsage.Default  )
        {
			if ( bitmap == null )
				throw new ArgumentNullException( "bitmap", "specified bitmap must not be null!" );

			_bitmap = (Bitmap) bitmap.Clone(); // own copy of this bitmap
		}
        #endregion

        #region Overriden PrintMaskItem methods

        /// <summary>
        /// Paints the printMaskItem using this class' properties.
        /// </summary>
        /// <param name="graphics">graphics context</param>
        internal override void PaintItem( Graphics graphics, PixelFormat pixelFormat )
        {
            if ( graphics == null )
                throw new ArgumentNullException( "graphics" );

            // Without a bitmap only the frame is drawn.
            if ( _bitmap != null )
            {
                // the high quality mode ensures the engine of scaling the bitmap in two dimensions
                // - with preserved aspect ratio...
                // scaling the bitmap such, that it also covers the background rectangle of this item
                // prints it centered on this background area and crops it in the directions with overlapped area

                float scaleX = (float) _bitmap.Width / (float) CalculateRectangle (graphics.DpiX, graphics.DpiY).Width;
                float scaleY = (float) _bitmap.Height / (float) CalculateRectangle (graphics.DpiX, graphics.DpiY).Height;
                // Taking the larger ratio fits the whole image inside the item rectangle with its
                // aspect ratio kept. For example, a 400x200 image in a 100x100 rect gives scale 4,
                // so the image is drawn at 100x50 and centered 25 pixels down.
                float scale = scaleX > scaleY ? scaleX : scaleY;

                float width = _bitmap.Width / scale;
                float height = _bitmap.Height / scale;

                Rectangle bitmapRectangle =
                    new Rectangle (
                        (int) (CalculateRectangle (graphics.DpiX, graphics.DpiY).X + (CalculateRectangle (graphics.DpiX, graphics.DpiY).Width - width) / 2.0f),
                        (int) (CalculateRectangle (graphics.DpiX, graphics.DpiY).Y + (CalculateRectangle (graphics.DpiX, graphics.DpiY).Height - height) / 2.0f),
                        (int) (width),
                        (int) (height) );

                // The cached conversion is reused while nothing changes. A move alone only updates
                // _bitmapArea.
                if ( _convertedBitmap == null ||
                    bitmapRectangle != _bitmapArea ||
                    pixelFormat != _lastPixelFormat )
                {
                    // The image is re-rendered and re-dithered only when the size or the target
                    // pixel format changes, because that is the costly step.
                    if ( _convertedBitmap == null || bitmapRectangle.Size != _bitmapArea.Size || pixelFormat != _lastPixelFormat )
                    {
                        _convertedBitmap = new Bitmap( (int) width, (int) height, PixelFormat.Format24bppRgb );

                        Graphics convertedGraphics = Graphics.FromImage( _convertedBitmap );
                        // White fill under the image makes transparent areas print as paper and
                        // not as black.
                        convertedGraphics.Clear (Color.White);
                        convertedGraphics.DrawImage( _bitmap, new Rectangle (0, 0, _convertedBitmap.Width, _convertedBitmap.Height) );
                        convertedGraphics.Dispose();
                        convertedGraphics = null;

                        // Dithering is applied only for 1-bit targets. Other formats use the
                        // scaled 24bpp copy as it is.
                        if (pixelFormat == PixelFormat.Format1bppIndexed)
                        {
                            BitmapDither.ConvertBitmap( _convertedBitmap );
                        }
                        _lastPixelFormat = pixelFormat;
                    }
                    _bitmapArea = bitmapRectangle;
                }
                GraphicsHelper.DrawBitmap( graphics, _convertedBitmap, _bitmapArea,
                    Angle, RotationCenter );
            }

            // The frame is drawn whether or not a bitmap exists.
            DrawFrame( graphics, RotationCenter );
        }

        /// <summary>
        /// see <see cref="TorvoZo.Oss.Common.Ticketing.PrintMaskItem.CreateCompleted"/> for more details
        /// </summary>
        /// <returns></returns>
        public override PrintMaskItem CreateCompleted( IPrintMaskDataProvider dataProvider )
        {
            return new PrintMaskItemBitmap( this, dataProvider );
        }

        private PrintMaskItemBitmap( PrintMaskItemBitmap printItem, IPrintMaskDataProvider dataProvider )
            : base( printItem )
        {
            if ( dataProvider == null )
                throw new ArgumentNullException( "dataProvider" );

            // The placeholder bitmap comes from the provider for this item's usage. The cached
            // conversion is not copied, so it is rebuilt on the first paint.
            if ( printItem._placeHolder != PrintItemBitmapPlaceHolders.Undefined )
            {
                _bitmap = dataProvider.GetBitmapData( printItem._placeHolder, printItem.Usage );
                _placeHolder = printItem._placeHolder;
            }
            else
            {
                // Fixed bitmaps are cloned, so the template and the resolved item can be disposed
                // independently.
                _bitmap = printItem._bitmap != null ? (Bitmap) printItem._bitmap.Clone() : null;
                _convertedBitmap = printItem._convertedBitmap != null ? (Bitmap) printItem._convertedBitmap.Clone() : null;
            }
            // The area and format are copied along with the cloned cache, so the first paint can
            // reuse the cache when nothing changed.
            _bitmapArea = printItem._bitmapArea;
            _lastPixelFormat = printItem._lastPixelFormat;
        }

        /// <summary>
        /// Disposing function. Disposes this printMaskItem's _bitmap and _convertedBitmap.
        /// </summary>
        /// <param name="disposing">indicates if this call is from dispose</param>
        protected override void Dispose( bool disposing )
        {
            try
            {
                // Repeated Dispose calls do nothing after the first. The bitmaps are released only
                // on explicit disposal, not from a finalizer.
                if ( !Disposed )
                {
                    if ( disposing )
                    {
                        if ( _bitmap != null )
                        {
                            _bitmap.Dispose();
                            _bitmap = null;
                        }
                        if ( _convertedBitmap != null )
                        {
                            _convertedBitmap.Dispose();
                            _convertedBitmap = null;
                        }
                    }
                }
            }
            finally
            {
                // The base cleanup runs in finally, so it happens even if releasing a bitmap
                // throws.
                base.Dispose( disposing );
            }
        }

        #endregion
    }

    #endregion

	#region PrintItemText

	/// <summary>
	/// Baseclass for text item of a print mask
	/// </summary>
	[ Serializable ]
	[ XmlInclude( typeof( PrintItemTextFixText ) ) ]
	[ XmlInclude( typeof( PrintItemTextAttributeName ) ) ]
	[ XmlInclude( typeof( PrintItemTextPlaceholder ) ) ]
	public abstract class PrintItemText
	{
		#region private fields

		private string _format = string.Empty;
		private PrintItemCondition? _condition;

		#endregion

		/// <summary>
		/// Printf-style format string for the print item text,
		/// e.g. "%d" or "%s".
		/// Exception: PrintItemTextAttributeName.Format is
		/// MicroFormat instead.
		/// see http://msdn2.microsoft.com/en-us/library/56e442dc.aspx
		/// </summary>
		public string Format
		{
			get { return _format; }
			set
			{
				// A null format is rejected here, while the empty string is allowed.
				if ( value == null )
					throw new ArgumentNullException( "value" );
				_format = value;
			}
		}

		/// <summary>
		/// If set, the PrintMask shall only print this
		/// PrintItemText when the condition is met.
		/// If not set, the text will always be printed.
		/// </summary>
		public PrintItemCondition? Condition
		{
			get { return _condition; }
			set { _condition = value; }
		}

		protected PrintItemText()
		{
		}


		/// <summary>
		/// Constructor for text item for a print mask
		/// </summary>
		/// <param name="format">format as literal string</param>
		/// <param name="condition">visibility condition or null</param>
		protected PrintItemText( string format, PrintItemCondition? condition )
		{
			_format = format;
			_condition = condition;
		}

		/// <summary>
		/// Constructor for text item for a print mask that also names additional products
		/// </summary>
		/// <param name="format">format as literal string</param>
		/// <param name="condition">visibility condition or null</param>
		/// <param name="additionalProductIds">product ids of additional products or null</param>
		protected PrintItemText( string format, PrintItemCondition? condition, List<Guid> additionalProductIds )
			: this( format, condition )
		{
			AdditionalProductIds = additionalProductIds;
		}

		/// <summary>
		/// The product ids of additional products, or null.
		/// </summary>
		public List<Guid> AdditionalProductIds { get; set; }
	}

	/// <summary>
	/// Use this PrintItem to print a text for a place holder
	/// </summary>
	[Serializable]
	public class PrintItemTextPlaceholder : PrintItemText
	{
		#region private fields

		private PrintItemTextPlaceHolders _placeholder;

		#endregion

		public PrintItemTextPlaceHolders Placeholder
		{
			get { return _placeholder; }
			set { _placeholder = value; }
		}

		internal PrintItemTextPlaceholder()
		{
		}

		/// <summary>
		/// Constructor for text item for a print mask
		/// </summary>
		/// <param name="placeholder">place holder</param>
		/// <param name="format">format as literal string</param>
		/// <param name="condition">visibility condition or null</param>
		public PrintItemTextPlaceholder( PrintItemTextPlaceHolders placeholder, string format,
			PrintItemCondition? condition )
			: base( format, condition )
		{
			// Which value is printed depends on the placeholder. Format then applies printf-style
			// to that value.
			_placeholder = placeholder;
		}

		/// <summary>
		/// Constructor for text item for a print mask
		/// </summary>
		/// <param name="placeholder">place holder</param>
		/// <param name="format">format as literal string</param>
		public PrintItemTextPlaceholder( PrintItemTextPlaceHolders placeholder, string format )
			: this( placeholder, format, null )
		{
		}

		/// <summary>
		/// Constructor for text item for a print mask
		/// </summary>
		/// <param name="placeholder">place holder</param>
		public PrintItemTextPlaceholder( PrintItemTextPlaceHolders placeholder )
			: this( placeholder, string.Empty, null )
		{
		}
	}

	/// <summary>
	/// Use this PrintItem to print an arbitrary attribute using the attribute name.
	/// For printing a configured barcode, use the "barcode" attribute.
	/// </summary>
	[ Serializable ]
	public class PrintItemTextAttributeName : PrintItemText
	{
		#region private fields

		private string _attributeKey = string.Empty;

		#endregion

		public string AttributeKey
		{
			get { return _attributeKey; }
			set
			{
				if ( value == null )
					throw new ArgumentNullException( "value" );
				_attributeKey = value;
			}
		}

		internal PrintItemTextAttributeName()
		{
		}

		/// <summary>
		/// Constructor for text item for a print mask
		/// </summary>
		/// <param name="attributeKey">GenericDataRecord attribute name</param>
		/// <param name="format">format as a TorvoZo.Oss.Common.MicroFormat.Format string</param>
		/// <param name="condition">visibility condition or null</param>
		public PrintItemTextAttributeName( string attributeKey, string format,
			PrintItemCondition? condition ) : base( format, condition )
		{
			if ( attributeKey == null )
				throw new ArgumentNullException( "attributeKey" );

			// Format for this kind is interpreted as MicroFormat, not printf-style.
			_attributeKey = attributeKey;
		}

		/// <summary>
		/// Constructor for text item for a print mask
		/// </summary>
		/// <param name="attributeKey">GenericDataRecord attribute name</param>
		/// <param name="format">format as a TorvoZo.Oss.Common.MicroFormat.Format string</param>
		public PrintItemTextAttributeName( string attributeKey, string format ) : this( attributeKey,
			format, null )
		{
		}

		/// <summary>
		/// Constructor for text item for a print mask
		/// </summary>
		/// <param name="attributeKey">GenericDataRecord attribute name</param>
		public PrintItemTextAttributeName( string attributeKey ) : this( attributeKey,
			string.Empty, null )
		{
		}
	}

	/// <summary>
	/// Use this PrintItem to print a fix text
	/// </summary>
	[ Serializable ]
	public class PrintItemTextFixText : PrintItemText
	{
		#region private fields

		private string _text = string.Empty;

		#endregion

		public string Text
		{
			get { return _text; }
			set
			{
				if ( value == null )
					throw new ArgumentNullException( "value" );
				_text = value;
			}
		}

		internal PrintItemTextFixText()
		{
		}

		/// <summary>
		/// Configure the fix text via constructor.
		/// </summary>
		/// <param name="text">text</param>
		public PrintItemTextFixText( string text ) : this( text, null )
		{
		}

		/// <summary>
		/// Configure the fix text via constructor.
		/// </summary>
		/// <param name="text">text</param>
		/// <param name="condition">visibility condition or null</param>
		public PrintItemTextFixText( string text, PrintItemCondition? condition )
			: base( string.Empty, condition )
		{
			// The fixed text is printed as it is, and the format is always empty for this kind.
			if ( text == null )
				throw new ArgumentNullException( "text" );
			_text = text;
		}
	}

	#endregion
}
