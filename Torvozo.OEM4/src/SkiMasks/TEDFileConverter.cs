/*
 * Parses a binary mask file into a PrintMask. The file holds a typed file header with a mask
 * count; each mask then has its own header followed by object property records, each trailed by an
 * opImageSize data block. LoadFromFile reads every mask into DOC_MASK and DOC_OBJECT records,
 * picks one by index, and infers printer type and DPI from its pixel size. It then converts
 * rectangles, text, bitmaps and placeholders into millimetre-based print items. Barcodes go to
 * aBarcodeArray in pixels, and WidthPixel, HeightPixel and DPI keep the selected mask's raw size,
 * all overwritten by each load.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using System.Collections;
using System.Collections.Generic;

namespace SkiMasks
{
    /// <summary>
    /// Instance fields are overwritten by every LoadFromFile, so the properties describe only the
    /// most recent load.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    class TEDFileConverter
    {
        // *** Private members ***************************************************
        ArrayList listMaskPtr;
        
        /// <summary>
        /// Created lazily and cleared at the start of each load. A list assigned through the setter
        /// is the one the next load clears and fills.
        /// </summary>
        List<TBarcode> FBarcodeArray = null;
        
        /// <summary>
        /// Pixel size of the selected mask after any portrait-to-landscape swap. FDPI stays 0 for
        /// sizes that are not recognised.
        /// </summary>
        Int32 FWidthPixel;
        Int32 FHeightPixel;
        Int32 FDPI;

        // Get Printer Type and DPI (DotPerInch) nearest to the specified CX, CY and flags
        void GetPrinterCharac(UInt32 mhCX, UInt32 mhCY, UInt32 mhFlags, 
                               ref string printerType, ref UInt32 dpiResolution)
        {
          // Only three exact pixel sizes are recognised, each in either orientation. When width
          // and height are swapped the landscape flag must be set: 640 by 1024 needs it set, 1024
          // by 640 needs it clear. Any other combination becomes CUSTOM, and dpiResolution keeps
          // the value the caller passed in.
          if (((mhCX == 1024) && (mhCY == 640) && ((mhFlags & (uint)MASK_MH_FLAGS.MF_LANDSCAPE) == 0)) ||
              ((mhCX ==  640) && (mhCY == 1024) && ((mhFlags & (uint)MASK_MH_FLAGS.MF_LANDSCAPE) != 0)))
          {
            // The large-landscape flag only distinguishes the two 300 dpi types that share the
            // 1024 by 640 size.
            if ((mhFlags & (uint)MASK_MH_FLAGS.MF_LARGE_LANDSCAPE) == 0)
            {
              printerType    = "COx70 TX";
              dpiResolution =  300;
            }
            else
            {
              printerType    = "CO460";
              dpiResolution =  300;
            }
          }
          else
          if (((mhCX ==  640) && (mhCY ==  384) && ((mhFlags & (uint)MASK_MH_FLAGS.MF_LANDSCAPE) == 0)) ||
              ((mhCX ==  384) && (mhCY ==  640) && ((mhFlags & (uint)MASK_MH_FLAGS.MF_LANDSCAPE) != 0)))
          {
            printerType    = "CO360 TD";
            dpiResolution =  200;
          }
          else
          if (((mhCX ==  384) && (mhCY ==  380) && ((mhFlags & (uint)MASK_MH_FLAGS.MF_LANDSCAPE) == 0)) ||
              ((mhCX ==  380) && (mhCY ==  384) && ((mhFlags & (uint)MASK_MH_FLAGS.MF_LANDSCAPE) != 0)))
          {
            printerType    = "OPOS";
            dpiResolution =  200;
          }
          else
          {
             printerType = "CUSTOM";
          }
        }

        // Convert C-Style Format enum to .NET StringFormat
        StringFormat StringFormatConversion(UInt32 format)
        {
          // Create .NET string format
          StringFormat stringFormat = new StringFormat();

          // Evaluate vertical string adjustment
          if ((format & ((uint)MASK_OP_FORMAT.OF_VCENTER | (uint)MASK_OP_FORMAT.OF_BOTTOM)) != 0)
          {
            // Vertical centre takes priority when both the centre and bottom bits are set. With
            // neither bit set, text is top-aligned.
            if ((format & (uint)MASK_OP_FORMAT.OF_VCENTER) != 0)
            {
              stringFormat.LineAlignment = StringAlignment.Center;
            }
            else
            {
              stringFormat.LineAlignment = StringAlignment.Far;
            }
          }
          else
          {
            stringFormat.LineAlignment = StringAlignment.Near;
          }
        
          // Evaluate horizontal string adjustment
          if ((format & ((uint)MASK_OP_FORMAT.OF_CENTER | (uint)MASK_OP_FORMAT.OF_RIGHT)) != 0)
          {
            // Same priority horizontally: centre beats right, and with neither bit set text is
            // left-aligned.
            if ((format & (uint)MASK_OP_FORMAT.OF_CENTER) != 0)
            {
              stringFormat.Alignment = StringAlignment.Center;
            }
            else
            if ((format & (uint)MASK_OP_FORMAT.OF_RIGHT) != 0)
            {
              stringFormat.Alignment = StringAlignment.Far;
            }
          }
          else
          {
            stringFormat.Alignment = StringAlignment.Near;
          }

          // Set other attributes
          stringFormat.FormatFlags = StringFormatFlags.NoWrap;
          // Text stays on one line and is not shortened with an ellipsis when it overflows its
          // box.
          stringFormat.Trimming = StringTrimming.None;


          // Exit with .NET string format
          return stringFormat;
        }

        // Convert C-Style struct LogFont to .NET Font
        Font FontConversion(byte[] pFont)
        {
          // Create LogFont
          ManagedLogFont logFont = new ManagedLogFont();
          // The leading bytes of pFont are read as a ManagedLogFont layout, and that structure is
          // handed to Font.FromLogFont.
          logFont = Global.ByteArrayToStruct(pFont, 0, typeof(ManagedLogFont)) as ManagedLogFont;

          // Create .NET font
          Font font = Font.FromLogFont(logFont);

          // Exit with font
          return font;
        }

        // Convert C-Bitmap array to .NET Bitmap
        Bitmap BitmapConversion(byte[] pData, UInt32 dataLength)
        {
          // Create memory stream
          MemoryStream stream = new MemoryStream(pData);
          
          // Convert stream to bitmap
          Image image  = Image.FromStream(stream);
          // Image.FromStream detects the format from the data. The as-cast gives null if the
          // decoded image is not a Bitmap. The stream is left open because GDI+ needs its source
          // stream for as long as the image lives.
          Bitmap bitmap = image as Bitmap;

          // Exit with bitmap
          return bitmap;
        }

        // Get bitmap rotation angle from object flags
        double BitmapAngleConversion(UInt32 flags)
        {
          // Set initial angle
          double angle = 0;

          // Evaluate image flags
          if ((flags & (uint)MASK_OP_FLAGS.OF_TURN_RIGHT) != 0) angle += 90;
          // Flags add up: turn-right gives 90, upside-down gives 180, and both give 270 degrees.
          if ((flags & (uint)MASK_OP_FLAGS.OF_UPSIDE_DOWN) != 0) angle += 180;

          // Exit with angle
          return angle;
        }

        // Extract a subitem from string
        private TextSubItem ExtractTextSubItem(ref string sBuffer)
        {
            //r Declare local variable
            int nPos = 0;
            // Takes one piece off the front of sBuffer and shortens it. The piece is either fixed
            // text up to the next '~', or a variable written as ~context/variableId#ASformat|...~,
            // where A is an alignment digit and S marks a separator.
            TextSubItem textSubItem;
            string sSubItem;

            // Is current item fix text or variable?
            if (sBuffer.Length == 0) return null;

            // No error, so initialize text subitem object
            textSubItem = new TextSubItem();

            // Check item type
            if (sBuffer[0] != '~')
            {
                // Item is fix text, get text
                textSubItem.isFixedText = true;
                nPos = -1;
                // Fixed text runs up to, but not including, the next tilde, which stays in the
                // buffer for the next call. For example, "Hi ~x~" yields "Hi " and leaves "~x~".
                if (sBuffer.Length > 1) nPos = sBuffer.IndexOf('~', 1);
                if (nPos == -1)
                {
                    textSubItem.text = sBuffer;
                    sBuffer = "";
                }
                else
                {
                    textSubItem.text = sBuffer.Substring(0, nPos);
                    sBuffer = sBuffer.Substring(nPos);
                }
            }
            else
            {
                // Item is text subitem, get subitem
                nPos = -1;
                if (sBuffer.Length > 1) nPos = sBuffer.IndexOf('~', 1);
                // Without a closing tilde, null is returned and sBuffer is unchanged. The caller
                // uses that unchanged length to stop its loop.
                if (nPos == -1) return null;
                textSubItem.isFixedText = false;
                sSubItem = sBuffer.Substring(1, nPos - 1);
                // From here on the whole ~...~ span has already been removed, so a later null
                // still shortens the buffer. Example: "~c/12#1Sab|~x" gives context c, variableId
                // 12, Near alignment, separator true and format ab, and leaves "x".
                sBuffer = sBuffer.Substring(nPos + 1);

                // Extract context
                nPos = -1;
                if (sSubItem.Length > 0) nPos = sSubItem.IndexOf('/', 0);
                if (nPos == -1) return null;
                textSubItem.context = sSubItem.Substring(0, nPos);
                if (sSubItem.Length > nPos)
                    sSubItem = sSubItem.Substring(nPos + 1);
                else
                    sSubItem = "";

                // Extract variableId
                nPos = -1;
                if (sSubItem.Length > 0) nPos = sSubItem.IndexOf('#', 0);
                if (nPos == -1) return null;
                textSubItem.variableId = sSubItem.Substring(0, nPos);
                if (sSubItem.Length > nPos)
                    sSubItem = sSubItem.Substring(nPos + 1);
                else
                    sSubItem = "";

                // Check minimum subitem length
                if (sSubItem.Length < 2)
                    return null;
                else
                {
                    // Extract alignment
                    if (sSubItem[0] == '1')
                    {
                        // 1 is near, 2 is far and 3 is centre. Any other character leaves
                        // alignment as the new TextSubItem already had it.
                        textSubItem.alignment = StringAlignment.Near;
                    }
                    else
                    {
                        if (sSubItem[0] == '2')
                        {
                            textSubItem.alignment = StringAlignment.Far;
                        }
                        else
                        {
                            if (sSubItem[0] == '3')
                                textSubItem.alignment = StringAlignment.Center;
                        }
                    }

                    // Extract separator
                    textSubItem.separator = (sSubItem[1] == 'S');

                    // Access format
                    if (sSubItem.Length > 2)
                        sSubItem = sSubItem.Substring(2);
                    else
                        sSubItem = "";

                    // Evaluate format length
                    nPos = -1;
                    if (sSubItem.Length > 0) nPos = sSubItem.IndexOf('|');
                    // The format runs to the first '|', and anything after it inside the tildes is
                    // dropped. Without a '|' the whole variable is discarded.
                    if (nPos == -1) return null;
                    textSubItem.format = sSubItem.Substring(0, nPos);
                }
            }

            // return subitem
            return textSubItem;
        }



        /// <summary>Convert an ISO8859 character array to a .NET string</summary>
        // byte[]   aBuf: Character array
        // int      nFrom: The offset from which onwards the conversion is executed
        // int      nCount: The number of characters to convert
        // return:  .NET string
        private string ISO8859ArrayToString(byte[] aBuf, int nFrom, int nCount)
        {
            Int32 nRun;
            string sConverted = "";

            nRun = nFrom;
            while (nRun < nFrom + nCount)
            {
                // Each byte becomes the char with the same numeric code, which matches ISO 8859-1,
                // where every byte equals its Unicode code point; 0xE9 becomes U+00E9. nFrom +
                // nCount must stay within aBuf.
                sConverted += new string((char)aBuf[nRun], 1);
                nRun++;
            }

            // return string
            return sConverted;
        }
        // *** Private members ***************************************************



        /// <summary>Loads all masks from an *.ted file, returns the mask object with index</summary>
        public PrintMask LoadFromFile(String sFilename, Int32 nMaskIndex)
        {
            // A new mask list is created on each call, while the barcode list is reused and
            // cleared.
            listMaskPtr = new ArrayList();
            if (FBarcodeArray == null)
            {
                FBarcodeArray = new List<TBarcode>();
            }
            
            FBarcodeArray.Clear();
            
            Int32 nMasks;
            Int32 nRun;
            Int32 nRun2;
            byte[] arrayRaw;

            // Access I/O-Interface
            FileStream fileStream = new FileStream(sFilename, FileMode.Open,
            FileAccess.Read, FileShare.Read);
            BinaryReader binaryReader = new BinaryReader(fileStream);
            binaryReader.BaseStream.Position = 0;

            // Load mask file header
            byte[] headerData = binaryReader.ReadBytes(Marshal.SizeOf(typeof(MASKFILE_HEADER)));
            MASKFILE_HEADER headerFile = (MASKFILE_HEADER)Global.ByteArrayToStruct(headerData, 0, typeof(MASKFILE_HEADER));
            // The file header's type field must equal 7216, and each mask header's type field must
            // equal 7217. Otherwise the streams are closed and a TEDException is thrown.
            if (headerFile.mfType != 7216)
            {
                // Close i/o access
                fileStream.Close();
                binaryReader.Close();

                // Throw exception
                throw new TEDException("File header type error");
            }
            // Check mask index
            if (nMaskIndex >= (Int32)headerFile.mfNumOfMasks)
            {
                // Close i/o access
                fileStream.Close();
                // Reached when nMaskIndex is at or above mfNumOfMasks, before any mask record has
                // been read.
                binaryReader.Close();

                // Throw exception
                throw new TEDMaskException("Mask index not found");
            }


            // Read all masks
            for (nMasks = 0; nMasks < headerFile.mfNumOfMasks; nMasks++)
            {
                // Create temporary mask document
                DOC_MASK maskDocument = new DOC_MASK();
                // Every mask is parsed even though only one is used. Each record's length depends
                // on its objects' data sizes, so the records must be read in order to reach the
                // selected one.
                maskDocument.dmObjects = new ArrayList();
                
                // Read mask header
                byte[] maskHeader = binaryReader.ReadBytes(Global.GetSize(typeof(MASK_HEADER)));
                MASK_HEADER mapkHeaderFile = (MASK_HEADER)Global.ByteArrayToStruct(maskHeader, 0, typeof(MASK_HEADER));

                // Check type
                maskDocument.dmMaskHeader = mapkHeaderFile;
                if (mapkHeaderFile.mhType != 7217)
                {
                    // Close i/o access
                    fileStream.Close();
                    binaryReader.Close();

                    // Throw exception
                    throw new TEDException("Header type error");
                }


                // Read all objects in mask
                for (nRun = 0; nRun < mapkHeaderFile.mhNumOfObjects; nRun++)
                {
                    // Create temporary mask object
                    DOC_OBJECT object_ = new DOC_OBJECT();

                    // Read object properties
                    byte[] maskProperty = binaryReader.ReadBytes(Global.GetSize(typeof(OBJ_PROPERTY)));
                    OBJ_PROPERTY objectFile = (OBJ_PROPERTY)Global.ByteArrayToStruct(maskProperty, 0, typeof(OBJ_PROPERTY));
                    
                    // Validate object info
                    object_.doProperty = objectFile;

                    // Check type
                    if ((objectFile.opType == 0) || (objectFile.opType > (uint)MASK_OBJ_TYPE.OT_BARCODE))
                    {
                        // Close i/o access
                        fileStream.Close();
                        // An object type of 0, or any value above OT_BARCODE, aborts the whole
                        // load.
                        binaryReader.Close();

                        // Throw exception
                        throw new TEDException("Unknown object type");
                    }
                    // The data block follows its property record directly. A size of 0 means there
                    // is no block, and doData is left null.
                    if (objectFile.opImageSize > 0)
                    {
                        // Read object data
                        arrayRaw = new byte[objectFile.opImageSize];
                        arrayRaw = binaryReader.ReadBytes((System.Int32)objectFile.opImageSize);
                    }
                    else
                    {
                        arrayRaw = null;
                    }
                    object_.doData = arrayRaw;

                    // Add object to document list
                    maskDocument.dmObjects.Add(object_);
                }

                // Add document to mask list
                listMaskPtr.Add(maskDocument);
            }

            // Get temporary mask document reference
            DOC_MASK mapkDocument = (DOC_MASK)listMaskPtr[nMaskIndex];
            MASK_HEADER mapkHeader = mapkDocument.dmMaskHeader;
            // Builds the name from the whole mhMaskName char array, including any trailing NUL
            // characters. The same name is passed as both PrintMask names.
            string sMaskName = new string(mapkHeader.mhMaskName);

            string printerType = null;
            UInt32 dpiResolution = 0;
            double cx = 0;
            double cy = 0;

            // dpiResolution starts at 0 and stays 0 for CUSTOM sizes. That skips the conversion
            // below and leaves cx, cy and every item coordinate at 0, because UnitConversion
            // returns 0 for a zero DPI.
            GetPrinterCharac(mapkHeader.mhCX, mapkHeader.mhCY, mapkHeader.mhFlags, ref printerType, ref dpiResolution);

            if (dpiResolution != 0)
            {
                // OPOS masks in portrait mode, so switch width & height
                if (printerType == "OPOS" && mapkHeader.mhCY > mapkHeader.mhCX)
                {
                    // nMasks is reused as the swap temporary because the mask loop has finished.
                    // An OPOS mask of 380 by 384 becomes 384 by 380.
                    nMasks = (Int32)mapkHeader.mhCX;
                    mapkHeader.mhCX = mapkHeader.mhCY;
                    mapkHeader.mhCY = (UInt32)nMasks;
                }

                // Example: 1024 pixels at 300 dpi gives 1024 / 300 * 25.4, about 86.7 mm, and 640
                // pixels gives about 54.2 mm.
                cx = (UnitConversion((Int32)mapkHeader.mhCX, (Int32)dpiResolution));
                cy = (UnitConversion((Int32)mapkHeader.mhCY, (Int32)dpiResolution));
            }

            // Stored after the swap, so WidthPixel and HeightPixel give the landscape orientation
            // for OPOS masks.
            FWidthPixel = (Int32)mapkHeader.mhCX;
            FHeightPixel = (Int32)mapkHeader.mhCY;
            FDPI = (Int32)dpiResolution;

            // Create mask object
            PrintMask tMask = new PrintMask(sMaskName, sMaskName, (Single)cx, (Single)cy, printerType);

            
            // Re-construct all text strings
            TorvoZo.Oss.Common.Ticketing.PrintMaskItemRectangle maskItemRectangle;
            ManagedLogFont maskItemLogFont;
            Font maskItemFont;
            double itemAngle;
            PrintMaskItemText maskItemText;
            PrintItemTextFixText maskItemTextFix;
            PrintItemTextAttributeName maskItemTextAttribute;
            PrintMaskItemBitmap maskItemBitmap;

            // Placeholder image counter, starts at 1
            Int32 nPlaceholder = 1;
            
            // run thru all objects
            for (nRun = 0; nRun < mapkHeader.mhNumOfObjects; nRun++)
            {
                // Get temporary object reference
                DOC_OBJECT object_ = (DOC_OBJECT)mapkDocument.dmObjects[nRun];
                OBJ_PROPERTY objectFile = object_.doProperty;
                arrayRaw = object_.doData;

                // Objects are converted in file order, which is also the order their items are
                // added to the mask.
                switch ((MASK_OBJ_TYPE)objectFile.opType)
                {
                    // Rectangle object
                    case MASK_OBJ_TYPE.OT_RECTANGLE:
                        // Get position
                        PointF pointFPosition = new PointF((Single)UnitConversion((Int32)objectFile.opPosition.Left, (Int32)dpiResolution),
                                                           (Single)UnitConversion((Int32)objectFile.opPosition.Top, (Int32)dpiResolution));

                        // Extent is Right minus Left and Bottom minus Top, so edges are treated as
                        // exclusive here, unlike barcodes, which add 1.
                        SizeF sizeFExtent = new SizeF((Single)UnitConversion((Int32)(objectFile.opPosition.Right - objectFile.opPosition.Left), (Int32)dpiResolution),
                                                      (Single)UnitConversion((Int32)(objectFile.opPosition.Bottom - objectFile.opPosition.Top), (Int32)dpiResolution));

                        // Get color attributes
                        Color shapeColor = ColorConversion((UInt32)objectFile.opLineColor, ((objectFile.opFlags & (uint)MASK_OP_FLAGS.OF_TRANSPARENT_TEXT) != 0));
                        // The line colour's transparency follows the transparent-text flag, and
                        // the fill colour follows the transparent-shape flag.
                        Color fillColor = ColorConversion((UInt32)objectFile.opShapeColor, ((objectFile.opFlags & (uint)MASK_OP_FLAGS.OF_TRANSPARENT_SHAPE) != 0));

                        // Add rectangle to mask document
                        maskItemRectangle = new TorvoZo.Oss.Common.Ticketing.PrintMaskItemRectangle(pointFPosition,
                                                                                                    sizeFExtent, 0.0f, shapeColor, fillColor, 0);
                        tMask.Add(maskItemRectangle);

                        break;
                     // Rectangle object END.



                    // Text object, text will be broken in several text items
                    case MASK_OBJ_TYPE.OT_TEXT:
                    // Plain and rotated text share this path, and rotation comes from the font's
                    // orientation. A box with equal left and right, or equal top and bottom, is
                    // skipped without adding any item.
                    case MASK_OBJ_TYPE.OT_ROTATED_TEXT:
              
                        // Evaluate position
                        if ((objectFile.opPosition.Left == objectFile.opPosition.Right) ||
                            (objectFile.opPosition.Top == objectFile.opPosition.Bottom))
                        {
                            // Invalid object
                            break;
                        }

                        // Get position
                        pointFPosition = new PointF((Single)UnitConversion((Int32)objectFile.opPosition.Left, (Int32)dpiResolution),
                                                           (Single)UnitConversion((Int32)objectFile.opPosition.Top, (Int32)dpiResolution));

                        sizeFExtent = new SizeF((Single)UnitConversion((Int32)(objectFile.opPosition.Right - objectFile.opPosition.Left), (Int32)dpiResolution),
                                                      (Single)UnitConversion((Int32)(objectFile.opPosition.Bottom - objectFile.opPosition.Top), (Int32)dpiResolution));

                        // Get font, rotation and color attributes
                        maskItemLogFont = Global.ByteArrayToStruct(arrayRaw, 0, typeof(ManagedLogFont)) as ManagedLogFont;
                        // The data block starts with a ManagedLogFont. ModifyMLogFont turns it
                        // into the LOGFONT that Font.FromLogFont expects.
                        LOGFONT logFont = Global.ModifyMLogFont(maskItemLogFont);
                        maskItemFont = Font.FromLogFont(logFont);

                        // lfOrientation is given in tenths of a degree, so 900 becomes 90.
                        itemAngle = maskItemLogFont.lfOrientation / 10;
                        fillColor = ColorConversion((UInt32)objectFile.opShapeColor, ((objectFile.opFlags & (uint)MASK_OP_FLAGS.OF_TRANSPARENT_SHAPE) != 0));
                        // The text colour is never made transparent; only the fill follows its
                        // flag.
                        shapeColor = ColorConversion((UInt32)objectFile.opLineColor, false);

                        // Convert string format
                        StringFormat strFormat = StringFormatConversion(objectFile.opFormat);

                        // Rotate all corners
                        if (itemAngle != 0)
                        {
                            // Construct arrays of points
                            PointF[] arrayPoints = new PointF[4];
                            // The angle is inverted, so 90 becomes 270, before the four corners
                            // are rotated about the box centre. The item is created with this
                            // inverted angle.
                            PointF centerPoint = new PointF();

                            // Invert rotation
                            itemAngle = 360 - itemAngle;

                            // Calculate centered corners
                            arrayPoints[0] = pointFPosition;
                            arrayPoints[1].X = pointFPosition.X + sizeFExtent.Width;
                            arrayPoints[1].Y = pointFPosition.Y;
                            arrayPoints[2].X = pointFPosition.X + sizeFExtent.Width;
                            arrayPoints[2].Y = pointFPosition.Y + sizeFExtent.Height;
                            arrayPoints[3].X = pointFPosition.X;
                            arrayPoints[3].Y = pointFPosition.Y + sizeFExtent.Height;
                            centerPoint.X = (arrayPoints[0].X + arrayPoints[2].X) / 2;
                            centerPoint.Y = (arrayPoints[0].Y + arrayPoints[2].Y) / 2;

                            // Rotate corners
                            arrayPoints = Global.RotateRect(arrayPoints, centerPoint, itemAngle);

                            // Calculate rectange encapsulating rect after rotation
                            double left = 99999999.0;
                            // Position and extent are replaced by the axis-aligned box around the
                            // rotated corners. Example: a 20 by 10 box rotated 90 degrees about
                            // its centre becomes a 10 by 20 box with the same centre.
                            double right = 0;
                            double top = 99999999.0;
                            double bottom = 0;
                            for (nRun2 = 0; nRun2 < arrayPoints.Length; nRun2++)
                            {
                                if (arrayPoints[nRun2].X < left) left = arrayPoints[nRun2].X;
                                if (arrayPoints[nRun2].X > right) right = arrayPoints[nRun2].X;
                                if (arrayPoints[nRun2].Y < top) top = arrayPoints[nRun2].Y;
                                if (arrayPoints[nRun2].Y > bottom) bottom = arrayPoints[nRun2].Y;
                            }

                            // Update item position
                            pointFPosition.X = (Single)left;
                            pointFPosition.Y = (Single)top;
                            sizeFExtent.Width = (Single)(right - left);
                            sizeFExtent.Height = (Single)(bottom - top);
                        }

                        // Add text mask object
                        maskItemText = new PrintMaskItemText(pointFPosition, sizeFExtent, (Single)itemAngle, fillColor, shapeColor, 0, maskItemFont, strFormat);

                        // Get the text string starting after the font structure
                        string sMaskItemText = this.ISO8859ArrayToString(arrayRaw, Global.GetSize(typeof(ManagedLogFont)), 
                          (Int32)objectFile.opImageSize - Global.GetSize(typeof(ManagedLogFont)));

                        // Remove last char if '\0'
                        if (sMaskItemText.Length > 0 && sMaskItemText[sMaskItemText.Length - 1] == '\0')
                        {
                            // Only one trailing NUL is removed; any NULs earlier in the text stay.
                            sMaskItemText = sMaskItemText.Remove(sMaskItemText.Length - 1, 1);
                        }

                        // Extract text sub items
                        while (sMaskItemText.Length > 0)
                        {
                          // Each call either shortens the buffer or returns null. A null with
                          // unchanged length means an unterminated '~' and ends the loop, while a
                          // null after a malformed variable has been consumed just drops that
                          // variable.
                          Int32 nLengthBefore = sMaskItemText.Length;
                          TextSubItem textSubItem = this.ExtractTextSubItem(ref sMaskItemText);
                          if (textSubItem != null)
                          {
                            // Attach subitem to text element
                            if (textSubItem.isFixedText)
                            {
                              // Attach fixed text
                              maskItemTextFix = new PrintItemTextFixText(textSubItem.text);
                              // Fixed texts and variables are appended in the order found, so the
                              // item lays them out in that sequence.
                              maskItemText.AddFixedText(maskItemTextFix);
                            }
                            else
                            {
                              // Attach text variable
                              maskItemTextAttribute = new PrintItemTextAttributeName(textSubItem.variableId, textSubItem.format);
                              maskItemText.AddAttribute(maskItemTextAttribute);
                            }
                          }
                          else if (sMaskItemText.Length == nLengthBefore)
                          {
                            // Unterminated variable, nothing more can be extracted
                            break;
                          }
                        }

                        // Add text element to mask
                        tMask.Add(maskItemText);

                        break;
                        // Text object END.



                    // Bitmap object
                    case MASK_OBJ_TYPE.OT_BITMAP:

                        // Convert byte array to bitmap
                        Bitmap bitmap = BitmapConversion(arrayRaw, objectFile.opImageSize);

                        // Get position
                        pointFPosition = new PointF((Single)UnitConversion((Int32)objectFile.opPosition.Left, (Int32)dpiResolution),
                                                           (Single)UnitConversion((Int32)objectFile.opPosition.Top, (Int32)dpiResolution));

                        sizeFExtent = new SizeF((Single)UnitConversion((Int32)(objectFile.opPosition.Right - objectFile.opPosition.Left), (Int32)dpiResolution),
                                                      (Single)UnitConversion((Int32)(objectFile.opPosition.Bottom - objectFile.opPosition.Top), (Int32)dpiResolution));

                        // Get angle and color attributes
                        itemAngle = BitmapAngleConversion(objectFile.opFlags);
                        // Same flag pairing as for rectangles: the transparent-text flag controls
                        // the line colour's alpha.
                        shapeColor = ColorConversion((UInt32)objectFile.opLineColor, ((objectFile.opFlags & (uint)MASK_OP_FLAGS.OF_TRANSPARENT_TEXT) != 0));
                        
                        // Add bitmap mask object
                        maskItemBitmap = new PrintMaskItemBitmap(bitmap, pointFPosition, sizeFExtent, (Single)itemAngle, shapeColor, 0);
                        
                        tMask.Add(maskItemBitmap);

                        break;
                    
                    case MASK_OBJ_TYPE.OT_PLACEHOLDER:
                        // Get position
                        pointFPosition = new PointF((Single)UnitConversion((Int32)objectFile.opPosition.Left, (Int32)dpiResolution),
                                                           (Single)UnitConversion((Int32)objectFile.opPosition.Top, (Int32)dpiResolution));

                        sizeFExtent = new SizeF((Single)UnitConversion((Int32)(objectFile.opPosition.Right - objectFile.opPosition.Left), (Int32)dpiResolution),
                                                      (Single)UnitConversion((Int32)(objectFile.opPosition.Bottom - objectFile.opPosition.Top), (Int32)dpiResolution));

                        // Get angle and color attributes
                        itemAngle = BitmapAngleConversion(objectFile.opFlags);
                        shapeColor = ColorConversion((UInt32)objectFile.opLineColor, ((objectFile.opFlags & (uint)MASK_OP_FLAGS.OF_TRANSPARENT_TEXT) != 0));

                        // Add bitmap mask object
                        // placeholder images are increased with +1, see variable 'nPlaceholder'
                        PrintMaskItemBitmap maskItemBitmap2;
                        // The n-th placeholder object in the mask gets value n of
                        // PrintItemBitmapPlaceHolders, counting from 1. Reordering placeholders in
                        // the file therefore changes which value each position receives.
                        maskItemBitmap2 = new PrintMaskItemBitmap((PrintItemBitmapPlaceHolders)nPlaceholder, pointFPosition, sizeFExtent, (Single)itemAngle, shapeColor, 0);
                        tMask.Add(maskItemBitmap2);
                        nPlaceholder++;
                        break;



                    case MASK_OBJ_TYPE.OT_BARCODE:
                        TBarcode barcode = new TBarcode();
                        barcode.nXPos = objectFile.opPosition.Left;
                        barcode.nYPos = objectFile.opPosition.Top;
                        // Barcodes keep raw pixel coordinates with TUnit.Pixel and inclusive
                        // edges: Left 10 and Right 109 give width 100. The text starts empty,
                        // rotation is fixed at 1, and the object flags are copied unchanged.
                        barcode.nHeight = ((Int32)(objectFile.opPosition.Bottom - objectFile.opPosition.Top) + 1);
                        barcode.nWidth = ((Int32)(objectFile.opPosition.Right - objectFile.opPosition.Left + 1));
                        barcode.oUnit = TUnit.Pixel;
                        barcode.sBarcode = "";
                        barcode.nRotation = 1;
                        barcode.nFlags = objectFile.opFlags;
                        FBarcodeArray.Add(barcode);
                        break;
                }
                }

            // Close i/o access
            fileStream.Close();
            binaryReader.Close();

            // Exit with new mask object
            PrintMask retMapk = tMask;
            return retMapk;
        }


        // Convert Pixel to mm
        public double UnitConversion(Int32 pixel, Int32 nDPI)
        {
            // Converts pixels to millimetres as pixel / DPI * 25.4. A zero DPI returns 0 instead
            // of dividing by zero.
            if (nDPI != 0)
                return (double)pixel / (double)nDPI * 25.4;
            else
                return 0;
        }


        // Convert unsigned rgb to .NET color
        public Color ColorConversion(UInt32 color, bool transparent)
        {
          // Gonvert RGB color
          int nAlpha;
          if (transparent) nAlpha = 0;
          else nAlpha = 255;
          // The value is laid out as 0x00BBGGRR with red in the lowest byte, so 0x00336699 gives
          // red 0x99, green 0x66 and blue 0x33. The top byte is ignored, and alpha is 0 when
          // transparent, otherwise 255.
          int nRed = (Int32)(color & 0x000000FF);
          color >>= 8;
          int nGreen = (Int32)(color & 0x000000FF);
          color >>= 8;
          int nBlue = (Int32)(color & 0x000000FF);

          // Return color
          return Color.FromArgb(nAlpha, nRed, nGreen, nBlue);
        }
        //Added functions
        public List<TBarcode> aBarcodeArray
        {
          get
          {
            // Returns the live list holding the last load's barcodes. The next load clears it.
            return FBarcodeArray;
          }
          set
          {
            FBarcodeArray = value;
          }
        }

        public Int32 WidthPixel
        {
          get
          {
            // Raw pixel width of the selected mask from the last load, not converted to
            // millimetres.
            return FWidthPixel;
          }
        }
        public Int32 HeightPixel
        {
          get
          {
            return FHeightPixel;
          }
        }


        public Int32 DPI
        {
          get
          {
            // 200 or 300 for recognised sizes, and 0 for CUSTOM masks.
            return FDPI;
          }
        }
    }
}//namespace
