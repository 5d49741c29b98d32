/*
 * Describes an item placed on a printed ticket and serializes that description as a flat byte
 * block. ItemInfo holds the shared area, options and item type; BitmapItemInfo and BarcodeItemInfo
 * set the type in their constructors and each write a sequence of 32-bit integers in the machine's
 * byte order via BitConverter. The printing helper in CoUnitDevice passes this block, with its
 * length, next to the item data to the print job's AddItem, so the field order and size here form
 * the layout the job receives.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace CoUnit
{
    // --------------------------------------------------------------------------
    // --- ItemInfo -------------------------------------------------------------
    // --------------------------------------------------------------------------

    /// <summary>
    /// Base class for feed item infos. 
    /// </summary>
    public abstract class ItemInfo
    {
        /// <summary>
        /// The numeric value is what goes into the serialized type field.
        /// </summary>
        protected enum ItemInfoType
        {
            Text    = 0x00,
            Bitmap  = 0x01,
            Grid    = 0x02,
            Barcode = 0x03,
            Rect    = 0x04
        }

        /// <summary>
        /// The Code 128 variants with digit check are their counterparts plus 100, for example 7
        /// and 107.
        /// </summary>
        public enum BarcodeSymbology
        {
            BarCode_Default       = -1,
            Code_39               =  0,
            Interleaved_2_5       =  1,
            Standard_2_5          =  2,
            EAN_8                 =  3,
            EAN_13                =  4,
            UPC_A                 =  5,
            MONARCH               =  6,
            Code_128_C_NoDigitCheck  =   7,
            Code_128_C_DigitCheck    = 107,
            Code_128_ABC_NoDigitCheck =   8,
            Code_128_ABC_DigitCheck   = 108
        }


        /// <summary>
        /// Defaults to Bitmap; each subclass constructor overwrites it before serialization.
        /// </summary>
        protected ItemInfoType _itemInfoType = ItemInfoType.Bitmap;

        /// <summary>
        /// Area on ticket.
        /// </summary>
        public Rectangle Rect { get; set; }

        /// <summary>
        /// Printing options
        /// </summary>
        public int Options { get; set; }

        public abstract byte[] ToByteArray();
    }

    public class BitmapItemInfo : ItemInfo
    {
        //Defaults
        public BitmapItemInfo()
        {
            this._itemInfoType = ItemInfoType.Bitmap;
        }


        /// <summary>
        /// 90-degree-steps
        /// </summary>
        public int Rotation { get; set; }

        public int ROP { get; set; }

        public override byte[] ToByteArray()
        {
            List<byte> bytes = new List<byte>();
            // Rectangle.Right and Bottom are Left+Width and Top+Height, so the block carries edge
            // coordinates, not a size.
            bytes.AddRange(BitConverter.GetBytes(Rect.Left      ));
            bytes.AddRange(BitConverter.GetBytes(Rect.Top       ));
            bytes.AddRange(BitConverter.GetBytes(Rect.Right     ));
            bytes.AddRange(BitConverter.GetBytes(Rect.Bottom    ));
            bytes.AddRange(BitConverter.GetBytes(Options));
            bytes.AddRange(BitConverter.GetBytes((int)_itemInfoType));
            bytes.AddRange(BitConverter.GetBytes(Rotation));
            bytes.AddRange(BitConverter.GetBytes(ROP));
            // Eight integers (32 bytes) plus 20 zero bytes make a 52-byte block; dropping the
            // padding changes the size the job receives.
            bytes.AddRange(new byte[20]);

            return bytes.ToArray();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("BitmapItemInfo {");
            sb.Append(String.Format("Options={0} ", Options));
            sb.Append(String.Format("Rect={0} ", Rect));
            sb.Append(String.Format("Rotation={0} ", Rotation));
            sb.Append(String.Format("ROP={0}", ROP));
            sb.Append("}");
            return sb.ToString();
        }
    }

    public class BarcodeItemInfo : ItemInfo
    {
        //Defaults
        public BarcodeItemInfo()
        {
            // The default area Rectangle(1, 65, 53, 10) serializes as Left 1, Top 65, Right 54,
            // Bottom 75.
            this._itemInfoType = ItemInfoType.Barcode;

            // Mostly in Millimeters/10, sometimes in fractions of the paper width/100. 
            this.Rect = new Rectangle(1, 65, 53, 10);

            this.Rotation = 0;
        }

        /// <summary>
        /// Type of barcode.
        /// </summary>
        public BarcodeSymbology BarcodeType      { get; set; } = BarcodeSymbology.Interleaved_2_5;

        public int Rotation     { get; set; }
        /// <summary>
        /// Lowest bit length.
        /// </summary>
        public int Ratio        { get; set; }
        /// <summary>
        /// Barcode height.
        /// </summary>
        public int Coeff        { get; set; }
        public int ShowText     { get; set; }

        /// <summary>
        /// Color 1 and BackColor 0 are the values written when the caller sets neither.
        /// </summary>
        public uint Color { get; set; } = 1;
        public uint BackColor { get; set; } = 0;

        /// <summary>
        /// Thirteen integers in fixed order make a 52-byte block with no padding; Color and
        /// BackColor are cast to int, so values above int.MaxValue keep their bits and appear
        /// negative.
        /// </summary>
        public override byte[] ToByteArray()
        {
            List<byte> bytes = new List<byte>();
            bytes.AddRange(BitConverter.GetBytes(Rect.Left      ));
            bytes.AddRange(BitConverter.GetBytes(Rect.Top       ));
            bytes.AddRange(BitConverter.GetBytes(Rect.Right     ));
            bytes.AddRange(BitConverter.GetBytes(Rect.Bottom    ));
            bytes.AddRange(BitConverter.GetBytes(Options));
            bytes.AddRange(BitConverter.GetBytes((int)_itemInfoType));
            bytes.AddRange(BitConverter.GetBytes((int)BarcodeType));
            bytes.AddRange(BitConverter.GetBytes(Rotation));
            bytes.AddRange(BitConverter.GetBytes(Ratio));
            bytes.AddRange(BitConverter.GetBytes(Coeff));
            bytes.AddRange(BitConverter.GetBytes(ShowText));
            bytes.AddRange(BitConverter.GetBytes((int)Color));
            bytes.AddRange(BitConverter.GetBytes((int)BackColor));

            return bytes.ToArray();
        }

        /// <summary>
        /// Lists the fields alphabetically rather than in serialized order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("BarcodeItemInfo {");
            sb.Append(String.Format("BarcodeType={0} ", BarcodeType));
            sb.Append(String.Format("BackColor={0} ",   BackColor));
            sb.Append(String.Format("Coeff={0} ",       Coeff));
            sb.Append(String.Format("Color={0} ",       Color));
            sb.Append(String.Format("Options={0} ",     Options));
            sb.Append(String.Format("Ratio={0} ",       Ratio));
            sb.Append(String.Format("Rect={0} ",        Rect));
            sb.Append(String.Format("Rotation={0} ",    Rotation));
            sb.Append(String.Format("ShowText={0}",     ShowText));
            sb.Append("}");
            return sb.ToString();
        }
    }
}
