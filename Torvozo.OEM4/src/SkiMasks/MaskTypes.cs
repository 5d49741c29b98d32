// Written for the build: the support types of the coding-mask (.tdf) and print-mask (.ted)
// converters, from their callers and the file structures in Transfer.cs.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace SkiMasks
{
    /// <summary>Variable types of a coding mask (.tdf).</summary>
    internal enum MASK_VAR_TYPE
    {
        VAR_DUMMY = 0,
        VAR_INTEGER = 1,
        VAR_FLOAT = 2,
        VAR_DATE = 3,
        VAR_TIME = 4,
        VAR_DATETIME = 5,
        VAR_ASCII = 6,
        VAR_COMPRESSED = 7
    }

    /// <summary>Mask header flags of a print mask (.ted).</summary>
    [Flags]
    internal enum MASK_MH_FLAGS : uint
    {
        MF_LANDSCAPE = 0x0001,
        MF_LARGE_LANDSCAPE = 0x0002
    }

    /// <summary>Object types of a print mask; OT_BARCODE is the highest.</summary>
    internal enum MASK_OBJ_TYPE : uint
    {
        OT_TEXT = 1,
        OT_ROTATED_TEXT = 2,
        OT_RECTANGLE = 3,
        OT_BITMAP = 4,
        OT_PLACEHOLDER = 5,
        OT_BARCODE = 6
    }

    /// <summary>Object flags of a print mask.</summary>
    [Flags]
    internal enum MASK_OP_FLAGS : uint
    {
        OF_TRANSPARENT_TEXT = 0x0001,
        OF_TRANSPARENT_SHAPE = 0x0002,
        OF_TURN_RIGHT = 0x0004,
        OF_UPSIDE_DOWN = 0x0008
    }

    /// <summary>Text format of a print-mask object (the C DrawText values).</summary>
    [Flags]
    internal enum MASK_OP_FORMAT : uint
    {
        OF_CENTER = 0x0001,
        OF_RIGHT = 0x0002,
        OF_VCENTER = 0x0004,
        OF_BOTTOM = 0x0008
    }

    /// <summary>Header of one mask in a print-mask file.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    internal struct MASK_HEADER
    {
        internal uint mhType;
        internal uint mhCX;
        internal uint mhCY;
        internal uint mhFlags;
        internal uint mhNumOfObjects;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal char[] mhMaskName;
    }

    /// <summary>The C LOGFONT of a print-mask text object, as stored in the file.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal class ManagedLogFont
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }

    /// <summary>The font description handed to Font.FromLogFont.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal class LOGFONT
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }

    /// <summary>A barcode object of a print mask; barcodes are printed apart from the mask.</summary>
    internal class TBarcode
    {
        public double nXPos;
        public double nYPos;
        public double nWidth;
        public double nHeight;
        public uint nFlags;
        public int nRotation;
        public TUnit oUnit;
        public string sBarcode;
    }

    /// <summary>One piece of a print-mask text: fixed text or a variable.</summary>
    internal class TextSubItem
    {
        public bool isFixedText;
        public string text;
        public string context;
        public string variableId;
        public string format;
        public StringAlignment alignment;
        public bool separator;
    }

    /// <summary>A print-mask file that cannot be read.</summary>
    public class TEDException : Exception
    {
        public TEDException(string message) : base(message)
        {
        }
    }

    /// <summary>The asked mask is not in the print-mask file.</summary>
    public class TEDMaskException : TEDException
    {
        public TEDMaskException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Header of a coding-mask file: the MASKFILE_HEADER, then one TDMaskLocator a mask (where
    /// the mask number sits in the coded data, and its size in bits).
    /// </summary>
    public class CHeader
    {
        private MASKFILE_HEADER FHeader;
        private TDMaskLocator[] FLocators;

        public void Serialize(BinaryReader reader)
        {
            FHeader.mfType = reader.ReadUInt32();
            FHeader.mfNumOfMasks = reader.ReadUInt16();
            FHeader.mfAPID = reader.ReadUInt16();
            FHeader.mfGridX = reader.ReadUInt32();
            FHeader.mfGridY = reader.ReadUInt32();
            FHeader.mfCX = reader.ReadUInt32();
            FHeader.mfCY = reader.ReadUInt32();
            FHeader.mfOX = reader.ReadUInt32();
            FHeader.mfOY = reader.ReadUInt32();
            FHeader.mfFlags = reader.ReadUInt32();
            FLocators = new TDMaskLocator[FHeader.mfNumOfMasks];
            for (int i = 0; i < FLocators.Length; i++)
            {
                FLocators[i].mlOffsMaskNumber = reader.ReadUInt16();
                FLocators[i].mlSizeMaskNumber = reader.ReadUInt16();
            }
        }

        public int GetNumOfMasks()
        {
            return FHeader.mfNumOfMasks;
        }

        public int GetMaskNrSize(int nIndex)
        {
            return FLocators[nIndex].mlSizeMaskNumber;
        }
    }

    /// <summary>
    /// One mask of a coding-mask file: its number (UInt16), its name (32 ISO-8859-1 bytes, NUL
    /// padded), the number of variables (UInt16) and one TDRow a variable.
    /// </summary>
    public class CMask
    {
        private ushort FNumber;
        private string FName;
        private TDRow[] FRows;

        public void Serialize(BinaryReader reader)
        {
            FNumber = reader.ReadUInt16();
            FName = Encoding.GetEncoding("iso-8859-1").GetString(reader.ReadBytes(32)).TrimEnd('\0');
            FRows = new TDRow[reader.ReadUInt16()];
            for (int i = 0; i < FRows.Length; i++)
            {
                FRows[i].drVarNumber = reader.ReadUInt16();
                FRows[i].drSize = reader.ReadUInt16();
                FRows[i].drType = reader.ReadUInt16();
            }
        }

        public int GetMaskNumber()
        {
            return FNumber;
        }

        public string GetMaskName()
        {
            return FName;
        }

        public int GetNumOfVars()
        {
            return FRows.Length;
        }

        public ushort GetVarNumber(int nIndex)
        {
            return FRows[nIndex].drVarNumber;
        }

        public ushort GetVarSize(int nIndex)
        {
            return FRows[nIndex].drSize;
        }

        public ushort GetVarType(int nIndex)
        {
            return FRows[nIndex].drType;
        }
    }

    /// <summary>Helpers of the mask converters.</summary>
    internal static class Global
    {
        /// <summary>Copies the bytes from nOffset into a new instance of the struct or class type.</summary>
        public static object ByteArrayToStruct(byte[] aData, int nOffset, Type oType)
        {
            int nSize = Marshal.SizeOf(oType);
            IntPtr oPtr = Marshal.AllocHGlobal(nSize);
            try
            {
                Marshal.Copy(aData, nOffset, oPtr, Math.Min(nSize, aData.Length - nOffset));
                return Marshal.PtrToStructure(oPtr, oType);
            }
            finally
            {
                Marshal.FreeHGlobal(oPtr);
            }
        }

        public static int GetSize(Type oType)
        {
            return Marshal.SizeOf(oType);
        }

        /// <summary>The file's font as the font description .NET builds a Font from.</summary>
        public static LOGFONT ModifyMLogFont(ManagedLogFont oFont)
        {
            LOGFONT oResult = new LOGFONT();
            oResult.lfHeight = oFont.lfHeight;
            oResult.lfWidth = oFont.lfWidth;
            oResult.lfEscapement = oFont.lfEscapement;
            oResult.lfOrientation = oFont.lfOrientation;
            oResult.lfWeight = oFont.lfWeight;
            oResult.lfItalic = oFont.lfItalic;
            oResult.lfUnderline = oFont.lfUnderline;
            oResult.lfStrikeOut = oFont.lfStrikeOut;
            oResult.lfCharSet = oFont.lfCharSet;
            oResult.lfOutPrecision = oFont.lfOutPrecision;
            oResult.lfClipPrecision = oFont.lfClipPrecision;
            oResult.lfQuality = oFont.lfQuality;
            oResult.lfPitchAndFamily = oFont.lfPitchAndFamily;
            oResult.lfFaceName = oFont.lfFaceName;
            return oResult;
        }

        /// <summary>Turns the points by the angle (degrees) around the centre.</summary>
        public static PointF[] RotateRect(PointF[] aPoints, PointF oCenter, double dAngle)
        {
            double dRad = dAngle * Math.PI / 180.0;
            double dCos = Math.Cos(dRad);
            double dSin = Math.Sin(dRad);
            PointF[] aResult = new PointF[aPoints.Length];
            for (int i = 0; i < aPoints.Length; i++)
            {
                double dx = aPoints[i].X - oCenter.X;
                double dy = aPoints[i].Y - oCenter.Y;
                aResult[i] = new PointF((float)(oCenter.X + dx * dCos - dy * dSin), (float)(oCenter.Y + dx * dSin + dy * dCos));
            }
            return aResult;
        }
    }

    /// <summary>Unit conversions of the mask printing.</summary>
    internal static class __Global
    {
        /// <summary>Millimetres to dots at the resolution (dots per inch).</summary>
        public static int MM2Pixel(double nResolution, double nMM)
        {
            return (int)Math.Round(nMM * nResolution / 25.4);
        }
    }
}
