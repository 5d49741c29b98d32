/*
 * Supplies the values that a print mask and a coding mask ask for while a ticket is printed or
 * encoded. Before the print engine calls PrintDataProvider, the caller fills in its properties:
 * mask variables, bitmap variables, card info, the lookup object and chip data. GetTextData turns
 * a printf-like or "from.width" format into a .NET format. It then resolves the attribute first
 * against the mask variables, then against numbered attributes read from the card info and
 * lookups, and finally cuts the result to a window. Stored texts with ~id#format~ placeholders are
 * expanded by SolveVars, which calls back into GetTextData. CodingDataProvider answers every
 * coding query with a fixed empty value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

using Zennenix.VirtSki;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;

namespace Torvozo.OEM4
{
    /// <summary>
    /// Implements the print-mask data interface. It is plain state plus lookups, and every answer
    /// is computed on demand from the properties as they stand at call time.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    class PrintDataProvider : IPrintMaskDataProvider
    {
        /// <summary>
        /// Mask variables searched first by GetTextData. An entry matches when its nVarNr, written
        /// as a decimal string, equals the requested attribute name.
        /// </summary>
        private List<TMaskVar> FMaskVar;
        public List<TMaskVar> aMaskVar
        {
            get
            {
                return FMaskVar;
            }
            set
            {
                FMaskVar = value;
            }
        }

        /// <summary>
        /// Bitmap variables for GetBitmapData. The first entry whose nVarNr, cast to the bitmap
        /// placeholder enum, equals the request supplies a file path in sValue.
        /// </summary>
        private List<TMaskVarBitmap> FMaskVarBitmap;
        public List<TMaskVarBitmap> aMaskVarBitmap
        {
            get
            {
                return FMaskVarBitmap;
            }
            set
            {
                FMaskVarBitmap = value;
            }
        }

        /// <summary>
        /// Passed to most VirtSki lookups (GetPONR, GetGGRValue, GetGSNR and others) and printed
        /// directly by attribute 6.
        /// </summary>
        private int FGrNr;
        public int nGrNr
        {
            get
            {
                return FGrNr;
            }
            set
            {
                FGrNr = value;
            }
        }

        /// <summary>
        /// Chooses between bclfnr and lfnr for attributes 10 and 72 (the value 12 picks bclfnr) and
        /// is printed by attributes 72, 73, 78 and 20009.
        /// </summary>
        private int FChipID;
        public int nChipID
        {
            get
            {
                return FChipID;
            }
            set
            {
                FChipID = value;
            }
        }
        /// <summary>
        /// Printed by attribute 78 after the serial number and by attribute 20008 on its own.
        /// </summary>
        private int FLuhnDigit;
        public int nLuhnDigit
        {
            get
            {
                return FLuhnDigit;
            }
            set
            {
                FLuhnDigit = value;
            }
        }

        /// <summary>
        /// Printed by attributes 73, 78, 20005 and 20007. Null here yields an empty part when
        /// concatenated.
        /// </summary>
        private string FSerialNr;
        public string sSerialNr
        {
            get
            {
                return FSerialNr;
            }
            set
            {
                FSerialNr = value;
            }
        }

        /// <summary>
        /// Read only by attribute 20001, which formats it with the raw format given by the mask.
        /// </summary>
        private DateTime FExpiry;
        public DateTime dtExpiry
        {
            get
            {
                return FExpiry;
            }
            set
            {
                FExpiry = value;
            }
        }

        /// <summary>
        /// Source of most ticket values (numbers, dates, prices, chid, wety). If it is null, nWE
        /// falls back to Unbekannt, and any attribute that reads it throws inside the guarded
        /// block, so the attribute comes back empty.
        /// </summary>
        private TVSCardInfo FCardInfo;
        public TVSCardInfo vsCardInfo
        {
            get
            {
                return FCardInfo;
            }
            set
            {
                FCardInfo = value;
            }
        }

        /// <summary>
        /// Lookup object for article, product, price and customer texts. Its table objects (oKTS,
        /// oUAD, oUKU, oBBN, oVAR) may be null, which GetDBField turns into "".
        /// </summary>
        private VirtSki FVirtSki;
        public VirtSki oVirtSki
        {
            get
            {
                return FVirtSki;
            }
            set
            {
                FVirtSki = value;
            }
        }

        /// <summary>
        /// Read only by attribute 8, which prints its nGsNr.
        /// </summary>
        private TTorvoZo FTorvoZo;

        public TTorvoZo oTorvoZo
        {
            get
            {
                return FTorvoZo;
            }
            set
            {
                FTorvoZo = value;
            }
        }

        /// <summary>
        /// Reads a named property from a table row as text. It returns "" when the table is null,
        /// when the property value is null, or when GetProperty throws, so callers never see an
        /// exception from here.
        /// </summary>
        private string GetDBField(TTableObject oTable, string sField)
        {
            string sValue = "";

            if (oTable != null)
            {
                try
                {
                    object oValue = oTable.GetProperty(oTable, sField);

                    if (oValue != null)
                    {
                        sValue = oValue.ToString();
                    }
                }
                catch (Exception) { }
            }

            return sValue;
        }

        /// <summary>
        /// Expands a stored text that mixes fixed text with ~id#format~ placeholders. Fixed pieces
        /// are copied as they are, and each placeholder is replaced by GetTextData with its id and
        /// format. Example: "Valid ~4#%d.%m.%Y~ only" becomes "Valid " plus the begin date as
        /// dd.MM.yyyy plus " only".
        /// </summary>
        private string SolveVars(string sText)
        {
            string sString = "";

            // Each pass of the loop must shorten sText, because ExtractTextSubItem consumes the
            // piece it returns from the front of the buffer. A '~' without its closing '~'
            // consumes nothing and ends the expansion.
            while (sText.Length > 0)
            {
                SkiMasks.TextSubItem oItem = this.ExtractTextSubItem(ref sText);
                if (oItem != null)
                {
                    // Attributes 42, 53 and 54 call SolveVars, so a variable resolved here can
                    // expand a further stored text through the same path.
                    if (oItem.isFixedText)
                        sString += oItem.text;
                    else
                        sString += GetTextData(oItem.variableId, null, oItem.format, PrintMaskUsage.Default);
                }
                else
                    break;
            }

            return sString;
        }

        /// <summary>
        /// Removes one piece from the front of sBuffer and returns it. The piece is either fixed
        /// text up to the next '~', or a variable between two '~' with an optional '#' splitting id
        /// from format. It returns null on an empty buffer or on an opening '~' with no closing
        /// one; in the second case the buffer is left untouched.
        /// </summary>
        private SkiMasks.TextSubItem ExtractTextSubItem(ref string sBuffer)
        {
            int nPos = 0;

            if (sBuffer.Length == 0)
                return null;

            SkiMasks.TextSubItem oItem = new SkiMasks.TextSubItem();
            // Fixed text. The search for '~' starts at index 1 because index 0 is known not to be
            // '~'. A one-character buffer skips the search and is taken whole.
            if (sBuffer[0] != '~')
            {
                // full length or till next start of variable
                oItem.isFixedText = true;
                nPos = -1;
                if (sBuffer.Length > 1)
                    nPos = sBuffer.IndexOf('~', 1);
                if (nPos == -1)
                {
                    oItem.text = sBuffer;
                    sBuffer = "";
                }
                else
                {
                    oItem.text = sBuffer.Substring(0, nPos);
                    // The rest keeps its leading '~', so the next call sees a variable. Example:
                    // "Valid ~4~" gives "Valid " and leaves "~4~".
                    sBuffer = sBuffer.Substring(nPos);
                }
            }
            else
            {
                // Finds the closing '~'. Starting at 1 skips the opening one, so "~~" is a
                // variable with an empty id.
                if (sBuffer.Length > 1)
                    nPos = sBuffer.IndexOf('~', 1);
                else
                    nPos = -1;
                if (nPos == -1)
                    return null; // no end found -> error

                oItem.isFixedText = false;

                // variable id and format inclusive delimiters
                string sString = sBuffer.Substring(1, nPos - 1);
                // Drops the text and both delimiters. Example: "~4#%d.%m.%Y~ only" leaves " only",
                // with "4#%d.%m.%Y" held in sString.
                sBuffer = sBuffer.Substring(nPos + 1);

                // make variable id and format
                if (sString.Length > 0)
                    nPos = sString.IndexOf('#', 0);
                else
                    nPos = -1;
                // Only the first '#' splits, so "4#a#b" gives id "4" and format "a#b". Without a
                // '#', the whole text is the id and format is not assigned here.
                if (nPos == -1)
                {
                    oItem.variableId = sString;
                    sString = "";
                }
                else
                {
                    oItem.variableId = sString.Substring(0, nPos);
                    if (sString.Length > nPos)
                        sString = sString.Substring(nPos + 1);
                    else
                        sString = "";
                    oItem.format = sString;
                }
            }

            return oItem;
        }

        #region IPrintMaskDataProvider Member

        /// <summary>
        /// Placeholder-based lookup, answered with an empty string whatever is asked.
        /// </summary>
        public string GetTextData(PrintItemTextPlaceHolders placeHolder, PrintItemCondition? condition, string format, PrintMaskUsage usage)
        {
            string sString = "";

            return sString;
        }

        /// <summary>
        /// This overload and the indicator-type overload below return null for every request.
        /// </summary>
        public string GetTextData(PrintItemTextPlaceHolders placeHolder, PrintItemCondition? condition, string format, IList<Guid> AdditionalProductIds, PrintMaskUsage usage)
        {
            return null;
        }

        public string GetTextData(Guid IndicatorTypeId, PrintItemCondition? condition, string format, PrintMaskUsage usage)
        {
            return null;
        }

        /// <summary>
        /// Main text lookup, in three stages. First, format is translated into sDotNetFormat or
        /// into a window (vonIdx, Width) marked by nendIdx != -1. Next, a matching mask variable
        /// returns at once, bypassing the window. Otherwise the name is parsed as a number and
        /// dispatched to a fixed attribute, and the window is applied. Every failure inside the
        /// dispatch is logged and yields "".
        /// </summary>
        public string GetTextData(string attributeName, PrintItemCondition? condition, string format, PrintMaskUsage usage)
        {
            string sValue = "";

            int nendIdx = -1;
            int vonIdx = 0;
            int Width = 0;

            string sDotNetFormat = "";

            //Format for any processing
            if (format != null)
            {
                // The branches are tested in order: 'f' anywhere wins, then 's' after the first
                // non-'%' character, then 'i'; anything else is read as a date pattern. So a
                // format holding both 'f' and 's' is treated as a float.
                if (format.IndexOf('%') >= 0)
                {
                    // Example: "%8.2f" gives "{0,8:0.00}", a composite format used with
                    // String.Format for numeric attributes.
                    if (format.IndexOf('f') >= 0)
                    {
                        // Float
                        bool rightJust = false;
                        bool ceroPad = false;

                        // Drops everything up to and including the first '%', so "x%-8.2f" leaves
                        // "-8.2f".
                        string s2 = format.Remove(0, format.IndexOf('%') + 1);

                        // is Right
                        int i = 0;
                        // A leading '-' puts a minus into the alignment part of the composite
                        // format. .NET then pads such a field on the right, so the value sits at
                        // the left.
                        if (i < s2.Length && s2[i] == '-') { rightJust = true; ++i; }

                        // is CeroPad
                        if (i < s2.Length && s2[i] == '0') { ceroPad = true; ++i; }

                        int Len;
                        int Dec;
                        if (s2.IndexOf('.') >= 0)
                        {
                            // Length and decimals are read as integers. A length that cannot be
                            // parsed, as in "%.2f", falls back to 0, as in the integer branch.
                            try
                            {
                                // Example: "-08.2f" with i = 2 reads "8" as Len.
                                Len = Convert.ToInt32(s2.Substring(i, s2.IndexOf('.') - i));
                            }
                            catch (Exception)
                            {
                                Len = 0;
                            }

                            s2 = s2.Remove(0, s2.IndexOf('.') + 1);
                            // After the '.' is removed, "2f" leaves "2" as the number of decimals.
                            Dec = Convert.ToInt32(s2.Substring(0, s2.IndexOf('f')));
                        }
                        else
                        {
                            try
                            {
                                Len = Convert.ToInt32(s2.Substring(i, s2.IndexOf('f') - i));
                            }
                            catch (Exception)
                            {
                                Len = 0;
                            }
                            Dec = 0;
                        }

                        // Builds "{0,Len:" and then the zero pattern and decimals. Len 0, from an
                        // unparsable length, means no alignment padding.
                        sDotNetFormat = "{0,";

                        if (rightJust)
                            sDotNetFormat += "-";

                        sDotNetFormat += Len.ToString() + ":";

                        if (ceroPad)
                        {
                            if (Dec > 0 && Len - Dec - 1 > 1)
                                sDotNetFormat += new String('0', Len - Dec - 1);
                            else
                                sDotNetFormat += new String('0', Len);
                        }

                        // Fixes the number of decimals. Without zero padding, "%8.2f" becomes
                        // "{0,8:0.00}".
                        if (Dec > 0)
                            sDotNetFormat += "0." + new String('0', Dec);

                        sDotNetFormat += "}";
                    }
                    else if (format.IndexOf('s') > (format.IndexOf('%') + 1))
                    {
                        // normal string
                        nendIdx = 0;
                        // Turns on the window with a fixed start of 0 and a width taken from the
                        // digits between '%' and 's'. If the digits do not parse, nendIdx goes
                        // back to -1 and no cut is made.
                        try
                        {
                            // Example: "%10s" gives s1 = "10", so the value is later cut to its
                            // first 10 characters and shorter values stay whole.
                            string s1 = format.Substring(format.IndexOf('%') + 1, format.IndexOf('s') - format.IndexOf('%') - 1);
                            vonIdx = 0;
                            Width = Convert.ToInt32(s1);
                        }
                        catch (Exception)
                        {
                            nendIdx = -1;
                        }
                    }
                    else if (format.IndexOf('i') >= 0)
                    {
                        // Integer
                        bool rightJust = false;
                        bool ceroPad = false;

                        int Len;
                        // Same scan as the float branch, for '-' and '0', then reads the length up
                        // to the first 'i'.
                        string s2 = format.Remove(0, format.IndexOf('%') + 1);

                        // right just
                        int i = 0;
                        if (i < s2.Length && s2[i] == '-') { rightJust = true; ++i; }

                        // cero pad
                        if (i < s2.Length && s2[i] == '0') { ceroPad = true; ++i; }

                        try
                        {
                            Len = Convert.ToInt32(s2.Substring(i, s2.IndexOf('i') - i));
                        }
                        catch (Exception)
                        {
                            Len = 0;
                        }

                        // Example: "%05i" gives "{0,5:00000}", so 42 prints as "00042", while
                        // "%5i" gives "{0,5:}".
                        sDotNetFormat = "{0,";

                        if (rightJust)
                            sDotNetFormat += "-";
                        sDotNetFormat += Len.ToString() + ":";

                        if (ceroPad)
                            sDotNetFormat += new string('0', Len);

                        sDotNetFormat += "}";

                    }
                    else
                    {
                        // Date
                        for (int i = 0; i < format.Length; ++i)
                        {
                            if (format[i] == '%')
                            {
                                ++i;

                                if (i < format.Length)
                                {
                                    // Case matters: 'm' is month and 'M' is minute, 'y' is a
                                    // two-digit year and 'Y' is a four-digit one. A '%' at the
                                    // very end adds nothing.
                                    switch (format[i])
                                    {
                                        case 'd': sDotNetFormat += "dd"; break;
                                        case 'm': sDotNetFormat += "MM"; break;
                                        case 'y': sDotNetFormat += "yy"; break;
                                        case 'Y': sDotNetFormat += "yyyy"; break;
                                        case 'H': sDotNetFormat += "HH"; break;
                                        case 'M': sDotNetFormat += "mm"; break;
                                        case 'S': sDotNetFormat += "ss"; break;

                                        // Unknown codes are kept with their '%', so "%x" stays
                                        // "%x" in the .NET pattern.
                                        default:
                                            sDotNetFormat += new String(format[i - 1], 1) + new String(format[i], 1);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                sDotNetFormat += new String(format[i], 1);
                            }
                        }
                    }
                }
                else
                {
                    // An '@' format is passed on as it is. Attributes 45 and 46 read the database
                    // field name after the '@', so "@adr1" selects field "adr1". The dynamic
                    // attributes 20000 and 20001 use such a format directly as a date pattern.
                    if (format.IndexOf('@') >= 0)
                    {
                        // just raw data found, forget about the fomattation
                        sDotNetFormat = format;
                    }
                    else
                    {
                        // .net index array and string format
                        nendIdx = format.IndexOf('.');

                        // "from.width" format with a 1-based start. Example: "3.4" gives vonIdx 2
                        // and Width 4. A format without '.', '%' or '@' leaves both the .NET
                        // format and the window empty.
                        if (nendIdx >= 0)
                        {
                            // Bounds that are not numbers turn the cut off, as in the string
                            // branch.
                            try
                            {
                                string s1 = format;
                                vonIdx = Convert.ToInt32(s1.Substring(0, nendIdx)) - 1;
                                s1 = s1.Substring(nendIdx + 1, s1.Length - nendIdx - 1);
                                Width = Convert.ToInt32(s1);
                            }
                            catch (Exception)
                            {
                                nendIdx = -1;
                            }
                        }
                    }
                }
            }

            // Test first for Mask Variables
            if (FMaskVar != null)
            {
                // Mask variables are searched in list order, and the first one whose number
                // matches decides.
                for (int i = 0; i <= FMaskVar.Count - 1; ++i)
                {
                    if (attributeName == FMaskVar[i].nVarNr.ToString())
                    {
                        // take over from mask variable info directly
                        if ((FMaskVar[i].nVarNr < 10000) && (!FMaskVar[i].lValueSet))
                            break;

                        // Types 1 to 3 pick the integer, float and date fields, and any other type
                        // gives the string field. Only the date type uses sDotNetFormat, and an
                        // empty pattern there gives the general date and time format. The window
                        // is not applied on this path.
                        if (FMaskVar[i].nVarType == 1)
                        {
                            // integer
                            sValue = FMaskVar[i].nValue.ToString();
                        }
                        else if (FMaskVar[i].nVarType == 2)
                        {
                            // float
                            sValue = String.Format("{0}", FMaskVar[i].fValue);
                        }
                        else if (FMaskVar[i].nVarType == 3)
                        {
                            // date
                            sValue = FMaskVar[i].dtValue.ToString(sDotNetFormat);
                        }
                        else
                        {
                            // string or undefined
                            sValue = FMaskVar[i].sValue;
                        }

                        return sValue;
                    }
                }
            }

            int nAttrNr;
            try
            {
                // A name that is not a decimal number becomes -1, which skips the whole dispatch
                // and returns "".
                nAttrNr = Convert.ToInt32(attributeName);
            }
            catch (Exception)
            {
                nAttrNr = -1;
            }

            SkiMasks.WETY nWE;
            try
            {
                // The wety code is read once here for attributes 85 and 86. A failing read, such
                // as a null card info, gives Unbekannt.
                nWE = (SkiMasks.WETY)FCardInfo.wety;
            }
            catch (Exception)
            {
                nWE = SkiMasks.WETY.Unbekannt;
            }

            // old static values
            try
            {
                // All lookups and the window run inside this try, so any exception from card info,
                // VirtSki or formatting ends in the log entry below and an empty result.
                if (nAttrNr >= 0)
                {
                    if (nAttrNr == 0) // "ticket number"
                    {
                        sValue = FCardInfo.ktbz;
                    }
                    else if (nAttrNr == 1) // "ticket article text"
                    {
                        sValue = FVirtSki.GetKLIValue("ktvr", FCardInfo.ktnr);
                    }
                    else if (nAttrNr == 2) // "credit number"
                    {
                        sValue = FCardInfo.kpbz;
                    }
                    else if (nAttrNr == 3) // "credit article text"
                    {
                        sValue = FVirtSki.GetKREValue("ktvr", FCardInfo.kpnr);
                    }
                    else if (nAttrNr == 4) // "begin date"
                    {
                        if (sDotNetFormat != "")
                        {
                            sValue = FCardInfo.dBeginn.ToString(sDotNetFormat);
                        }
                        else
                        {
                            sValue = FCardInfo.dBeginn.ToString();
                        }
                    }
                    else if (nAttrNr == 5) // "end date"
                    {
                        if (sDotNetFormat != "")
                        {
                            sValue = FCardInfo.dAblauf.ToString(sDotNetFormat);
                        }
                        else
                        {
                            sValue = FCardInfo.dAblauf.ToString();
                        }
                    }
                    else if (nAttrNr == 6) // "validity (string) number"
                    {
                        if (sDotNetFormat != "")
                        {
                            // This and the other String.Format calls expect the "{0,...}" format
                            // from the '%' branches. A pattern without a placeholder, such as one
                            // from the date branch, comes back as literal text.
                            sValue = String.Format(sDotNetFormat, nGrNr);
                        }
                        else
                        {
                            sValue = nGrNr.ToString();
                        }
                    }
                    else if (nAttrNr == 7) // "Club number for Clubpass"
                    {
                        // A club number of "0" prints as blank.
                        sValue = GetDBField(FVirtSki.oBBN, "bnnr");
                        if (sValue == "0")
                            sValue = "";
                    }
                    else if (nAttrNr == 8) // "gate set number"
                    {
                        if (sDotNetFormat != "")
                        {
                            sValue = String.Format(sDotNetFormat, FTorvoZo.nGsNr);
                        }
                        else
                        {
                            sValue = FTorvoZo.nGsNr.ToString();
                        }
                    }
                    else if (nAttrNr == 9) // "ticket sales product number"
                    {
                        if (sDotNetFormat != "")
                        {
                            sValue = String.Format(sDotNetFormat, FVirtSki.GetPONR(nGrNr));
                        }
                        else
                        {
                            sValue = FVirtSki.GetPONR(nGrNr).ToString();
                        }
                    }
                    else if (nAttrNr == 10) // "ticket serial number"
                    {
                        int nTicketNr;

                        // Chip id 12 prints bclfnr and every other chip prints lfnr. Attribute 72
                        // makes the same choice.
                        if (FChipID == 12)
                            nTicketNr = FCardInfo.bclfnr;
                        else
                            nTicketNr = FCardInfo.lfnr;

                        if (sDotNetFormat != "")
                        {
                            sValue = String.Format(sDotNetFormat, nTicketNr);
                        }
                        else
                        {
                            sValue = nTicketNr.ToString();
                        }
                    }
                    else if (nAttrNr == 11 ||
                            nAttrNr == 41 ||
                            nAttrNr == 71 ||
                            nAttrNr == 75 ||
                            nAttrNr == 76 ||
                            nAttrNr == 79 ||
                            nAttrNr == 80 ||
                            (nAttrNr >= 90 && nAttrNr <= 92))
                    {
                        // "ticket article price"
                        sValue = "";
                        // All attributes in this list print the same "prei" field of oKTS. The
                        // unboxing cast succeeds only if the stored value is exactly a Double;
                        // otherwise the inner catch leaves "".
                        if (FVirtSki.oKTS != null)
                        {
                            try
                            {
                                Object oValue = FVirtSki.oKTS.GetProperty(FVirtSki.oKTS, "prei");

                                if (oValue != null)
                                {
                                    if (sDotNetFormat != "")
                                    {
                                        sValue = String.Format(sDotNetFormat, (Double)oValue);
                                    }
                                    else
                                    {
                                        sValue = ((Double)oValue).ToString();
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                sValue = "";
                            }
                        }
                    }
                    else if (nAttrNr == 14) // "ticket article text long german"
                    {
                        sValue = FVirtSki.GetKLIValue("lika", FCardInfo.ktnr);
                    }
                    else if (nAttrNr == 15) // "credit article text long german"
                    {
                        sValue = FVirtSki.GetKREValue("reka", FCardInfo.kpnr);
                    }
                    else if (nAttrNr == 16) // "udcard additional text 1"
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "adr2");
                    }
                    else if (nAttrNr == 17) // "udcard additional text 2"
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "adr3");
                    }
                    else if (nAttrNr == 18) // "product commercial number"
                    {
                        sValue = FVirtSki.GetPPOValue("ktv1", FVirtSki.GetPONR(nGrNr));
                    }
                    else if (nAttrNr == 20) // "recharge cost"
                    {
                        if (sDotNetFormat != "")
                        {
                            sValue = String.Format(sDotNetFormat, FCardInfo.repu);
                        }
                        else
                        {
                            sValue = FCardInfo.repu.ToString();
                        }
                    }
                    else if (nAttrNr == 21) // "recharges remaining"
                    {
                        if (sDotNetFormat != "")
                        {
                            sValue = String.Format(sDotNetFormat, FCardInfo.rest);
                        }
                        else
                        {
                            sValue = FCardInfo.rest.ToString();
                        }
                    }
                    else if (nAttrNr == 22) // "product commercial description"
                    {
                        sValue = FVirtSki.GetPOBZ(nGrNr);
                    }
                    else if (nAttrNr == 23) // "long commercial name of product"
                    {
                        sValue = FVirtSki.GetPPOValue("ktvr", FVirtSki.GetPONR(nGrNr));
                    }
                    else if (nAttrNr >= 24 && nAttrNr <= 26) // "text fields for product ticket article long text"
                    {
                        // Maps 24..26 to fields "kdv1".."kdv3" of the ticket article. For example,
                        // 25 reads "kdv2".
                        sValue = FVirtSki.GetKLIValue("kdv" + (nAttrNr - 23).ToString(), FCardInfo.ktnr);
                    }
                    else if (nAttrNr >= 27 && nAttrNr <= 29) // "text fields for product credit article long text"
                    {
                        // Maps 27..29 to "kdv1".."kdv3" of the credit article.
                        sValue = FVirtSki.GetKREValue("kdv" + (nAttrNr - 26).ToString(), FCardInfo.kpnr);
                    }
                    else if (nAttrNr == 30) // "article card number"
                    {
                        if (sDotNetFormat != "")
                        {
                            sValue = String.Format(sDotNetFormat, FCardInfo.kanr);
                        }
                        else
                        {
                            sValue = FCardInfo.kanr.ToString();
                        }
                    }
                    else if (nAttrNr == 31) // "Product Group"
                    {
                        sValue = FVirtSki.GetKGUValue("ktvr", FCardInfo.ktnr, FCardInfo.kpnr);
                    }
                    else if (nAttrNr >= 32 && nAttrNr <= 34) // "wefax text"
                    {
                        // Maps 32..34 to index 1..3.
                        sValue = FVirtSki.GetWFXValue((short)(nAttrNr - 31));
                    }
                    else if (nAttrNr >= 35 && nAttrNr <= 37) // "var text"
                    {
                        // Maps 35..37 to fields "var1".."var3" of oVAR.
                        sValue = GetDBField(FVirtSki.oVAR, "var" + (nAttrNr - 34).ToString());
                    }
                    else if (nAttrNr == 38) // "clip text"
                    {
                        // needs to be obtained when parsing the product commercial line
                    }
                    else if (nAttrNr == 39) // "udcard additional text2"
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "adr6");
                    }
                    else if (nAttrNr == 40) // "ticket 2nd expiry date"
                    {
                        if (sDotNetFormat != "")
                        {
                            sValue = FCardInfo.dAblauf.ToString(sDotNetFormat);
                        }
                        else
                        {
                            sValue = FCardInfo.dAblauf.ToString();
                        }
                    }
                    else if (nAttrNr == 42) // "text dv text"
                    {
                        sValue = FVirtSki.GetKREValue("kdv3", FCardInfo.kpnr);
                        // The stored text may contain ~id#format~ placeholders, which are expanded
                        // through this same method.
                        sValue = SolveVars(sValue);
                    }
                    else if (nAttrNr == 44) // "date of day"
                    {
                        if (sDotNetFormat != "")
                        {
                            sValue = DateTime.Now.ToString(sDotNetFormat);
                        }
                        else
                        {
                            sValue = DateTime.Now.ToString();
                        }
                    }
                    else if (nAttrNr == 45) // "udcard (customer)"
                    {
                        sValue = "";
                        // Needs an '@' format, for example "@name" reads field "name" of oUAD.
                        // Without oUAD or without a format the result stays "".
                        if (FVirtSki.oUAD != null && sDotNetFormat != "")
                        {
                            if (sDotNetFormat.IndexOf('@') >= 0)
                            {
                                try
                                {
                                    sValue = GetDBField(FVirtSki.oUAD, sDotNetFormat.Substring(sDotNetFormat.IndexOf('@') + 1, sDotNetFormat.Length - sDotNetFormat.IndexOf('@') - 1));
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    else if (nAttrNr == 46) // "Udcard (payment)"
                    {
                        if (FVirtSki.oUKU != null && sDotNetFormat != "")
                        {
                            if (sDotNetFormat.IndexOf('@') >= 0)
                            {
                                sValue = GetDBField(FVirtSki.oUKU, sDotNetFormat.Substring(sDotNetFormat.IndexOf('@') + 1, sDotNetFormat.Length - sDotNetFormat.IndexOf('@')-1));
                            }
                        }
                    }
                    else if (nAttrNr == 49) // "activation date sing from tomorrow"
                    {
                        // True only when the begin day is two or more days after today. A begin of
                        // exactly tomorrow is handled by attribute 50.
                        if (FCardInfo.dBeginn.Date > DateTime.Now.Date.AddDays(1.0))
                        {
                            sValue = FVirtSki.GetPPOValue("kvdn", FVirtSki.GetPONR(nGrNr));
                        }
                    }
                    else if (nAttrNr == 50) // "prearrange text validity from tomorrow"
                    {
                        if (FCardInfo.dBeginn.Date == DateTime.Now.Date.AddDays(1.0))
                        {
                            sValue = FVirtSki.GetPPOValue("kvd1", FVirtSki.GetPONR(nGrNr));
                        }
                    }
                    else if (nAttrNr == 51) // "ticket serie name"
                    {
                        int nZSNR = FVirtSki.GetKLIValueInt32("zsnr", FCardInfo.ktnr);
                        // A text is looked up only when both zsnr and staffel are positive;
                        // otherwise the result stays "".
                        if (nZSNR > 0 && FCardInfo.staffel > 0)
                        {
                            sValue = FVirtSki.GetMZZktvr(nZSNR, (byte)FCardInfo.staffel);
                        }
                    }
                    else if (nAttrNr == 52) // "validity year-1"
                    {
                        if (sDotNetFormat != "")
                        {
                            // Prints one less than the expiry year, formatted like an integer when
                            // a '%' format was given.
                            sValue = String.Format(sDotNetFormat, FCardInfo.dAblauf.Year - 1);
                        }
                        else
                        {
                            sValue = (FCardInfo.dAblauf.Year - 1).ToString();
                        }
                    }
                    else if (nAttrNr == 53) // "validity dv text"
                    {
                        sValue = FVirtSki.GetKLIValue("kdv3", FCardInfo.ktnr);
                        sValue = SolveVars(sValue);
                    }
                    else if (nAttrNr == 54) // "prearrange text dv text"
                    {
                        sValue = FVirtSki.GetPPOValue("kvdn", FVirtSki.GetPONR(nGrNr));
                        sValue = SolveVars(sValue);
                    }
                    else if (nAttrNr == 55) // "price short commercial name"
                    {
                        sValue = FVirtSki.GetGGRValue("ktvr", nGrNr);
                    }
                    else if (nAttrNr == 56) // "price regular text"
                    {
                        sValue = FVirtSki.GetGGRValue("grbz", nGrNr);
                    }
                    else if (nAttrNr == 57) // "price short commercial name article text"
                    {
                        sValue = FVirtSki.GetGGGktvr(FVirtSki.GetGGNR(nGrNr));
                    }
                    else if (nAttrNr == 58) // "price short text"
                    {
                        sValue = FVirtSki.GetGGBZ(nGrNr);
                    }
                    else if (nAttrNr == 59) // "UD-addition address 1"
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "adr1");
                    }
                    else if (nAttrNr == 60) // "UD-address zip code + city"
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "adr4");
                    }
                    else if (nAttrNr == 61) // "UD-address first on label"
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "adr5");
                    }
                    else if (nAttrNr == 62) // "product commercial number (7-digit ID)"
                    {
                        // obsoleted
                    }
                    else if (nAttrNr == 63) // "sales channel descriptor sales device"
                    {
                        sValue = FVirtSki.GetSABZ(FCardInfo.ktnr, FCardInfo.kpnr);
                    }
                    else if (nAttrNr == 64) // "Postal code of city name"
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "ortb");
                    }
                    else if (nAttrNr == 67) // "pkc 2D Code String"
                    {
                        // obsoleted
                    }
                    else if (nAttrNr == 70) // "text dv text2"
                    {
                    }
                    else if (nAttrNr == 72) // "joined ticket number"
                    {
                        try
                        {
                            // Builds "*chip-GSNR-kanr-serial", with kanr padded to at least two
                            // digits by "D2". Example: kanr 5 prints as "05". Any exception leaves
                            // "".
                            if (FChipID == 12)
                            {
                                // cipurse 
                                sValue = "*12-" + FVirtSki.GetGSNR(nGrNr) + "-" + FCardInfo.kanr.ToString(@"D2") + "-" + FCardInfo.bclfnr.ToString();
                            }
                            else
                                sValue = "*" + FChipID.ToString() + "-" + FVirtSki.GetGSNR(nGrNr) + "-" + FCardInfo.kanr.ToString(@"D2") + "-" + FCardInfo.lfnr.ToString();
                        }
                        catch (Exception) { }
                    }
                    else if (nAttrNr == 73) // "cipurse serial number"
                    {
                        // Prefixes "=" to "chip-serial". A null serial leaves just "=chip-".
                        sValue = "=" + FChipID.ToString() + "-" + FSerialNr;
                    }
                    else if (nAttrNr == 77) // "no additional text"
                    {
                        sValue = "";
                    }
                    else if (nAttrNr == 78) // "Cipurse - Serial number - Luhn Digit - ChipId"
                    {
                        sValue = FChipID.ToString() + "-" + FSerialNr + "-" + FLuhnDigit.ToString();
                    }
                    else if (nAttrNr == 81) // "Pass type"
                    {
                        // Groups chid values into three fixed labels, and every unlisted value
                        // prints "Other".
                        switch (FCardInfo.chid)
                        {
                            // economy
                            case 24:
                            case 25:
                            case 26:
                                sValue = "Economy";
                                break;
                            // universal
                            case 29:
                            case 31:
                            case 16:
                            case 20:
                                sValue = "Universal";
                                break;
                            // premium
                            case 1:
                            case 2:
                            case 3:
                            case 30:
                            case 8:
                            case 11:
                            case 14:
                            case 18:
                                sValue = "Premium";
                                break;

                            default:
                                sValue = "Other";
                                break;
                        }
                    }
                    else if (nAttrNr == 82) // "clp club name"
                    {
                        sValue = GetDBField(FVirtSki.oBBN, "bnbz");
                    }
                    else if (nAttrNr == 83) // "recharge cost"
                    {
                        if (sDotNetFormat != "")
                        {
                            sValue = String.Format(sDotNetFormat, FCardInfo.repu);
                        }
                        else
                        {
                            sValue = FCardInfo.repu.ToString();
                        }
                    }
                    else if (nAttrNr == 84) // "date of day"
                    {
                        if (sDotNetFormat != "")
                        {
                            sValue = DateTime.Now.ToString(sDotNetFormat);
                        }
                        else
                        {
                            sValue = DateTime.Now.ToString();
                        }
                    }
                    else if (nAttrNr == 85) // "zeitversechiebung vom-bis"
                    {
                        if ((((nWE == SkiMasks.WETY.Zeitversetzung) &&
                            (nWE == SkiMasks.WETY.ZeitverschiebungFristSperried) &&
                            (nWE == SkiMasks.WETY.ZeitverschiebungFristBereichRetour) &&
                            (nWE == SkiMasks.WETY.NachAlsHeute))) &&
                            (nWE == SkiMasks.WETY.Anonymisierung))
                        {
                            sValue = FCardInfo.rest.ToString() + "/" + FCardInfo.ztwe.ToString();
                        }
                    }
                    else if (nAttrNr == 86) // "date of expiration"
                    {
                        // Expiry is printed only when depot is 0 and the wety is none of the
                        // listed types. Otherwise the result stays "".
                        if ((FCardInfo.depot == 0) &&
                            !((nWE == SkiMasks.WETY.Zeitversetzung) ||
                            (nWE == SkiMasks.WETY.ZeitverschiebungFristSperried) ||
                            (nWE == SkiMasks.WETY.ZeitverschiebungFristBereichRetour) ||
                            (nWE == SkiMasks.WETY.RetourExternAuslage) ||
                            (nWE == SkiMasks.WETY.Kopieren) ||
                            (nWE == SkiMasks.WETY.UmpraegungSonderzeit) ||
                            (nWE == SkiMasks.WETY.UmpraegungSonderkarte) ||
                            (nWE == SkiMasks.WETY.Anonymisierung) ||
                            (nWE == SkiMasks.WETY.zeitversetzungExtern)) &&
                            !((nWE == SkiMasks.WETY.NachAlsHeute)))
                        {
                            if (sDotNetFormat != "")
                            {
                                sValue = FCardInfo.dAblauf.ToString(sDotNetFormat);
                            }
                            else
                            {
                                sValue = FCardInfo.dAblauf.ToString();
                            }
                        }
                    }
                    else if (nAttrNr == 87) // "stnr"
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "stnr");
                    }
                    else if (nAttrNr == 88) // "plnr"
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "plnr");
                    }
                    else if (nAttrNr == 98) // "adr7"
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "adr7");
                    }
                    else if (nAttrNr == 99) // "van doc no. "
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "vnjp");
                    }
                    else if (nAttrNr == 100) // "naam doc no."
                    {
                        sValue = GetDBField(FVirtSki.oUAD, "nnjp");
                    }
                    #region "Dynamic Attributes"
                    else if (nAttrNr == 20000) // "System.Date"
                    {
                        // The dynamic attributes use the format exactly as the translation left
                        // it. An empty format gives DateTime's general format here.
                        sValue = DateTime.Now.ToString(sDotNetFormat);
                    }
                    else if (nAttrNr == 20001) // "date of expiration with specified format as print format"
                    {
                        sValue = FExpiry.ToString(sDotNetFormat);
                    }
                    else if (nAttrNr == 20002) // "System.Computername"
                    {
                        sValue = Environment.MachineName;
                    }
                    else if (nAttrNr == 20003) // "System.User.UserName"
                    {
                        sValue = Environment.UserName;
                    }
                    else if (nAttrNr == 20004) // "CommercialProrductsRange"
                    {
                        sValue = "";
                    }
                    else if (nAttrNr == 20005 || // "Price Range"
                        nAttrNr == 20007) // Serial Number
                    {
                        // Both 20005 and 20007 print the serial number.
                        sValue = FSerialNr;
                    }
                    else if (nAttrNr == 20008) // "Luhn Digit"
                    {
                        sValue = FLuhnDigit.ToString();
                    }
                    else if (nAttrNr == 20009) // "NFC ChipID"
                    {
                        sValue = FChipID.ToString();
                    }
                    #endregion
                    else
                    {
                        // not found
                        __Global.WriteLog("Attribute unknown: " + attributeName + " Format: " + format + " .NET Format: " + sDotNetFormat + " nIdx: " + nendIdx.ToString() + " nIdxFrom: " + vonIdx.ToString() + " nWidth: " + Width.ToString());
                        // Unknown numbers are logged with the parsed format state so the mask can
                        // be checked, and they print as empty.
                        sValue = "";
                    }
                    

                    // formatting
                    if (nendIdx != -1)
                    {
                        // Applies the window from the format. Example with "3.4": "ABCDEFGH" gives
                        // "CDEF" because 8-4-2 >= 0. A value shorter than the window, such as
                        // "ABCD", keeps its tail from vonIdx, giving "CD".
                        if ((sValue.Length - Width - vonIdx) >= 0)
                        {
                            sValue = sValue.Substring(vonIdx, Width);
                        }
                        else
                        {
                            // When the start lies at or beyond the end of the value, the value is
                            // left as it is.
                            if (vonIdx < sValue.Length)
                            {
                                sValue = sValue.Substring(vonIdx, sValue.Length - vonIdx);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the same format details as the unknown-attribute case together with the
                // exception message, then returns "".
                __Global.WriteLog("Attribute exception: " + attributeName + " Format: " + format + " .NET Format: " + sDotNetFormat + " nIdx: " + nendIdx.ToString() + " nIdxFrom: " + vonIdx.ToString() + " nWidth: " + Width.ToString()  + " Exception: " + e.Message);
                sValue = "";
            }

            return sValue;
        }

        /// <summary>
        /// Returns the bitmap for a placeholder from the file named by the matching bitmap
        /// variable. It returns null when there is no match, the path is empty or the file does not
        /// exist.
        /// </summary>
        public Bitmap GetBitmapData(PrintItemBitmapPlaceHolders placeHolder, PrintMaskUsage usage)
        {
            string sFileName = "";

            if (FMaskVarBitmap != null)
            {
                for (int j = 0; j <= FMaskVarBitmap.Count - 1; ++j)
                {
                    // nVarNr is compared as the placeholder enum's underlying value, and the first
                    // match ends the search.
                    if ((PrintItemBitmapPlaceHolders)FMaskVarBitmap[j].nVarNr == placeHolder)
                    {
                        sFileName = FMaskVarBitmap[j].sValue;
                        break;
                    }
                }
            }

            if ((sFileName != "") && (File.Exists(sFileName)))
            {
                // The bitmap is opened through __Global.NonLockingOpen, and a null result is
                // returned as it is.
                Bitmap oBmp = __Global.NonLockingOpen(sFileName);

                //Test, ob Bitmap erfolgreich eingelsen wurde
                if ((oBmp != null) &&
                    (__Global.lOldFloydSteinberg))
                {
                    // When the global switch is set, the image is dithered to a two-colour black
                    // and white palette before it is returned.
                    List<Color> monoPalette = new List<Color>();
                    monoPalette.Add(Color.FromArgb(0, 0, 0));
                    monoPalette.Add(Color.FromArgb(255, 255, 255));

                    oBmp = FloydSteinberg.FloydSteinbergDither.Process(oBmp, monoPalette.ToArray());
                }
                return oBmp;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Fixed mask text is returned exactly as given, whatever the condition and usage.
        /// </summary>
        public string GetFixText(string fixText, PrintItemCondition? condition, PrintMaskUsage usage)
        {
            string sValue = fixText;

            return sValue;
        }

        #endregion
    }

    /// <summary>
    /// Answers the coding-mask interface with a constant for every attribute name.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    class CodingDataProvider : ICodingMaskDataProvider
    {
        /// <summary>
        /// Coding mask variables supplied by the caller through the property below.
        /// </summary>
        private List<TCodingMaskVar> FCodingMaskVar;
        public List<TCodingMaskVar> aCodingMaskVar
        {
            get
            {
                return FCodingMaskVar;
            }
            set
            {
                FCodingMaskVar = value;
            }
        }

        #region ICodingMaskDataProvider Member

        /// <summary>
        /// Date, float, string and date-time requests all return null, while time requests return
        /// the default Time.
        /// </summary>
        public DateTime? GetDateTimeValue(string attributeName)
        {
            return null;
        }

        public Date? GetDateValue(string attributeName)
        {
            return null;
        }

        public float? GetFloatValue(string attributeName)
        {
            return null;
        }

        public int? GetIntegerValue(string attributeName)
        {
            // Integer requests return 0 rather than null, so a caller sees a value present for
            // every name.
            return 0;
        }

        public string GetStringValue(string attributeName)
        {
            return null;
        }

        public Time GetTimeValue(string attributeName)
        {
            return default(Time);
        }
        #endregion
    }
}
