/*
 * Translates between raw data-carrier image bytes and a coding mask of typed fields, in both
 * directions. LayerDataToCodingMask works out how many bits the fixed part holds and picks a mask
 * via SelectMask from six bits of byte 2. It then walks the mask items in order, cutting each
 * item's bits off the front of a bit string and storing the decoded value, and records in the
 * track's nVarBitBegin the first item lying past the fixed part. GetDataFromCodingMask goes the
 * other way: it fills the track's mask from the variables in FTEDFiles, splits the items into
 * fixed and variable data using nVarBitBegin or nVarBitOffset, and encodes both byte arrays. The
 * state shared between the two lives in the TDataCarrier entries of FTracks, while GetBytes and
 * AppendBitArray are standalone byte and bit helpers.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.Common.Ticketing;
using System.Collections;

namespace Torvozo.OEM4
{
    public partial class SDOpenDevice : ISDOpenDevice
    {
        /// <summary>
        /// Interne Kodier-Helfer-Funktion zum Übertragen der Datenträger-Bytes in die CodingMask
        /// </summary>
        private int LayerDataToCodingMask(int nH, int nTH, int nApplNr, byte[] aImageData, bool lRead)
        {
            // Returns the SelectMask result: on 0 every item is decoded into the oCodingMask of
            // the TDataCarrier at FTracks[nTH], so callers read the values from there; any other
            // SelectMask value is returned as is without decoding, and any exception during the
            // whole process yields -51.
            int nIdx;
            int nByteIdx;
            int nBitLen;
            int nSet;
            int nSetNo;
            int nYear;
            int nSBit;
            int nMode;
            int nMonth;
            int nFixLen;
            int nData;
            int nValue;
            ulong nVar;

            string sData = "";
            string sStr;
            Date sdtData;

            try
            {
                // When reading, the fixed-part length comes from the stored layer of the track;
                // otherwise it comes from the image length. In both cases 22 is subtracted,
                // matching the two leading bytes and six mask-number bits stripped before
                // decoding, so nFixLen is an offset within the decoded bit string.
                if (lRead)
                {
                    // VarBit-Begin initialisieren
                    ((TDataCarrier)FTracks[nTH]).nVarBitBegin = 0;

                    // FixBits einlesen
                    nFixLen = 0;
                    // If neither branch applies (not free-space and oLayer null), nFixLen stays 0,
                    // so the very first item is taken as the start of variable data below.
                    if (((TDevice)FDevices[nH]).lFreeSpace == false && lRead == true && ((TDataCarrier)FTracks[nTH]).oLayer != null)
                        nFixLen = ((TDataCarrier)FTracks[nTH]).oLayer.LevelData.FixedBits.Count - 22;
                    else
                        if (((TDevice)FDevices[nH]).lFreeSpace == true)
                        {
                            if (lRead == true && ((TDataCarrier)FTracks[nTH]).oFSLayerBll4 != null)
                            {
                                // Free-space layer: the level data length is counted in bytes (it
                                // is multiplied by 8 below); it is shortened by 2 when bit 0 of
                                // DirectoryFlags is set and the length is at least 4, otherwise
                                // lengthened by 2. Example: Length 10 with the flag gives 8 bytes,
                                // 64 - 22 = 42 bits; without it, 12 bytes give 74 bits.
                                nFixLen = ((TDataCarrier)FTracks[nTH]).oFSLayerBll4.LevelData.Length;

                                if ((((TDataCarrier)FTracks[nTH]).oFSLayerBll4.DirectoryFlags & 0x1) == 0x1 && nFixLen >= 4)
                                {
                                    nFixLen = nFixLen - 2;
                                }
                                else
                                {
                                    nFixLen = nFixLen + 2;
                                }
                            }

                            // Also runs when oFSLayerBll4 is null; nFixLen is then 0 * 8 - 22 =
                            // -22, which makes the first item the start of variable data.
                            nFixLen = (nFixLen * 8) - 22;
                        }
                }
                else
                {
                    // Example: a 16-byte image gives 128 - 22 = 106 bits. nVarBitBegin is not
                    // reset on this path, so the check below only sets it if it is still 0.
                    nFixLen = (aImageData.Length * 8) - 22;
                }

                // UQI+ExpiryDate-Feld ermitteln und Datum in Bll-Datenstruktur aktualisieren
                LayerToExpiryDate(nTH, aImageData);
                
                // CodingMask-Nummer ermitteln
                nSet = aImageData[2] >> 2;

                // CodingMask für den Index holen
                nSetNo = SelectMask(((TDataCarrier)FTracks[nTH]).nHandle, nApplNr, nSet, false);

                // The mask number is the top six bits of byte 2 (0xB4 = 180 gives 180 >> 2 = 45).
                // LayerToExpiryDate has already run regardless of the outcome; only a SelectMask
                // result of 0 leads to decoding against the track's oCodingMask.
                if (nSetNo == 0)
                {

                    // ==> variablen Datenbereich in Bits wandeln

                    // variablen Byte-Bereich umwandeln in Bit-Array (erste 6 Bits löschen)
                    for (nIdx = 2; nIdx < aImageData.Length; nIdx++)
                        sData += System.Convert.ToString(aImageData[nIdx], 2).PadLeft(8, '0');
                    // sData holds the bits of byte 2 onward, most significant first; removing six
                    // characters drops the mask number so the string starts at the first item. A
                    // short image makes Substring throw, which ends the decode with -51.
                    sData = sData.Remove(0, 6);

                    // gesamten Bytebereich dekodieren
                    nByteIdx = 0;
                    // Items must be consumed in mask order, because each one takes its bits from
                    // the front of sData.
                    for (nIdx = 0; nIdx < ((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems.Count; nIdx++)
                    {
                        // nByteIdx counts bits, not bytes: it is the start offset of the current
                        // item. The first item starting at or past nFixLen has its VariableName,
                        // parsed as an integer, stored in nVarBitBegin for GetDataFromCodingMask.
                        // Example: items of 20 and 30 bits with nFixLen 20 mark the second item.
                        if (nByteIdx >= nFixLen && ((TDataCarrier)FTracks[nTH]).nVarBitBegin == 0)
                            ((TDataCarrier)FTracks[nTH]).nVarBitBegin = System.Convert.ToInt32(((System.Collections.Generic.List<TorvoZo.Oss.Common.Ticketing.CodingMaskItem>)((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems)[nIdx].VariableName);

                        // Every item, including a type not handled below, gives up nBitLen bits at
                        // the end of the loop so later items stay aligned.
                        nBitLen = ((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx].BitLength;
                        nByteIdx = nByteIdx + nBitLen;
                        if (((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx] is CodingMaskItemInteger)
                        {
                            // Convert.ToInt32 with base 2 accepts at most 32 binary digits; a
                            // longer field throws and ends the decode with -51.
                            nValue = System.Convert.ToInt32(sData.Substring(0, nBitLen), 2);

                            // Wert in CodingMask eintragen
                            ((CodingMaskItemInteger)((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx]).Value = nValue;
                        }
                        else if (((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx] is CodingMaskItemFloat)
                        {
                            // The raw unsigned bits are converted numerically, not reinterpreted
                            // as a float bit pattern: bits 101 become 5.0.
                            nVar = System.Convert.ToUInt64(sData.Substring(0, nBitLen), 2);

                            // Wert in CodingMask eintragen
                            ((CodingMaskItemFloat)((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx]).Value = System.Convert.ToSingle(nVar);
                        }
                        else if (((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx] is CodingMaskItemDate)
                        {
                            // Packed date: bits 0-4 day, bits 5-12 months since 1996; only 8 bits
                            // of months are stored, so they wrap every 256 months.
                            nVar = System.Convert.ToUInt64(sData.Substring(0, nBitLen), 2);

                            try
                            {
                                // Day 0-&H1F
                                nData = (int)(nVar & 0x1F);

                                // Monate seit Grundjahr 0-&HFF
                                nValue = (int)((nVar >> 5) & 0xFF);

                                // Jahr und Monat errechnen, bis Datum innerhalb gültigen Bereichs liegt
                                nYear = 0;
                                // Each pass adds 256 months (21 years 4 months) until the year is
                                // at most 9 years before the current year, or exactly 10 years
                                // before with month 9 or later. Example: raw months 10 first give
                                // 1996, month 11; if too old, 266 gives 2018, month 3. A year
                                // ahead of the current one ends the loop at once.
                                do
                                {
                                    nMonth = nValue;
                                    nYear = nMonth / 12;
                                    nMonth = (nMonth % 12) + 1;

                                    // Grundjahr 1996 addieren
                                    nYear = nYear + 1996;
                                    nValue = nValue + 256;
                                }
                                while (!((Date.Now.Year - nYear) <= 9 || ((Date.Now.Year - nYear) == 10 && nMonth >= 9)));

                                sdtData = new Date(nYear, nMonth, nData);

                                // Wert in CodingMask eintragen
                                ((CodingMaskItemDate)((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx]).Value = sdtData;
                            }
                            catch (Exception)
                            {
                                // in Integer wandeln wenn Datumswert ungültig ist
                                ((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx] = new CodingMaskItemInteger(((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx].VariableName, nBitLen);
                                // If building the date throws, the item is replaced in the mask by
                                // an integer item with the same name and bit length holding the
                                // raw bits, so the value is kept as a number instead of being
                                // lost.
                                nValue = (int)nVar;

                                // Wert in CodingMask eintragen
                                ((CodingMaskItemInteger)((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx]).Value = nValue;
                            }
                        }
                        else if (((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx] is CodingMaskItemTime)
                        {
                            // Packed time: bits 0-5 minute, bits 6-10 hour. If the Time
                            // constructor throws, the exception is swallowed and the item keeps
                            // whatever value it had.
                            nVar = System.Convert.ToUInt64(sData.Substring(0, nBitLen), 2);

                            // Hour 0-&H1F
                            nMode = (int)((nVar >> 6) & 0x1F);

                            // Minute 0-&H3F
                            nData = (int)(nVar & 0x3F);

                            try
                            {
                                Time oTime = new Time(nMode, nData, 0);

                                // Wert in CodingMask eintragen
                                ((CodingMaskItemTime)((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx]).Value = oTime;
                            }
                            catch (Exception)
                            { }
                        }
                        else if (((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx] is CodingMaskItemDateTime)
                        {
                            // Packed date-time, 24 bits: minute 0-5, hour 6-10, day 11-15, months
                            // since 1996 16-23, the layout GetDataFromCodingMask builds as (date
                            // << 11) + time. The year goes through the same 256-month loop as
                            // dates; an invalid result is ignored and the item keeps its old
                            // value.
                            nVar = System.Convert.ToUInt64(sData.Substring(0, nBitLen), 2);

                            try
                            {
                                // Day 0-&H1F
                                nValue = (int)((nVar >> 11) & 0x1F);

                                // Hour 0-&H1F
                                nMode = (int)((nVar >> 6) & 0x1F);

                                // Minute 0-&H3F
                                nData = (int)(nVar & 0x3F);

                                // Monate seit Grundjahr 0-&HFF
                                nSBit = (int)((nVar >> 16) & 0xFF);

                                // Jahr und Monat errechnen, bis Datum innerhalb gültigen Bereichs liegt
                                nYear = 0;
                                do
                                {
                                    nMonth = nSBit;
                                    nYear = nMonth / 12;
                                    nMonth = (nMonth % 12) + 1;

                                    // Grundjahr 1996 addieren
                                    nYear = nYear + 1996;
                                    nSBit = nSBit + 256;
                                }
                                while (!((Date.Now.Year - nYear) <= 9 || ((Date.Now.Year - nYear) == 10 && nMonth >= 9)));

                                DateTime oDateTime = new DateTime(nYear, nMonth, nValue, nMode, nData, 0);

                                // Wert in CodingMask eintragen
                                ((CodingMaskItemDateTime)((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx]).Value = oDateTime;
                            }
                            catch (Exception)
                            { }
                        }
                        else if (((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx] is CodingMaskItemStringAscii)
                        {
                            // ASCII field: one character per 8 bits, nBitLen / 8 of them; leftover
                            // bits when nBitLen is not a multiple of 8 are not read but are still
                            // removed below. nMonth is only a loop counter here.
                            sStr = "";
                            for (nMonth = 1; nMonth <= nBitLen / 8; nMonth++)
                            {
                                nVar = System.Convert.ToUInt64(sData.Substring((nMonth - 1) * 8, 8), 2);
                                sStr = sStr + new string((char)(nVar & 0xFF), 1);
                            }
                            // Wert in CodingMask eintragen
                            ((CodingMaskItemStringAscii)((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx]).Value = sStr;
                        }
                        else if (((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx] is CodingMaskItemStringCompressed)
                        {
                            // Compressed field: 6 bits per character, shifted into codes 32-95 by
                            // adding 32, so raw 33 becomes 65, 'A'.
                            sStr = "";
                            for (nMonth = 1; nMonth <= nBitLen / 6; nMonth++)
                            {
                                nVar = System.Convert.ToUInt64(sData.Substring((nMonth - 1) * 6, 6), 2);
                                nVar = (nVar & 0x3F) + 32;

                                // Four codes in that range are swapped for German letters: 64
                                // becomes 196 (Ä), 91 becomes 214 (Ö), 92 becomes 220 (Ü), 93
                                // becomes 223 (ß).
                                switch (nVar)
                                {
                                    case 64:
                                        nVar = 196;
                                        break;
                                    case 91:
                                        nVar = 214;
                                        break;
                                    case 92:
                                        nVar = 220;
                                        break;
                                    case 93:
                                        nVar = 223;
                                        break;
                                    default:
                                        break;
                                }
                                sStr = sStr + new string((char)(nVar), 1);
                            }

                            // Wert in CodingMask eintragen
                            ((CodingMaskItemStringCompressed)((TDataCarrier)FTracks[nTH]).oCodingMask.CodingMaskItems[nIdx]).Value = sStr;
                        }
                        // Drops the item's bits so the next item starts at the front of sData.
                        sData = sData.Remove(0, nBitLen);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, whether from SelectMask, LayerToExpiryDate or a malformed image,
                // is reported as -51; items decoded before the failure keep their new values.
                nSetNo = -51;
            }
            return nSetNo;
        }


        /// <summary>
        /// Diese Funktion konvertiert einen Unicode-String in einen Bytearray
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private byte[] GetBytes(string str)
        {
            // Copies the UTF-16 code units as raw memory, two bytes per char with no encoding
            // step, in the platform's byte order; "AB" yields four bytes and an empty string an
            // empty array.
            byte[] sbytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, sbytes, 0, sbytes.Length);
            return sbytes;
        }

        /// <summary>
        /// Diese Funktion setzt zwei BitArrays als little endian zusammen.
        /// </summary>
        private BitArray AppendBitArray(BitArray a1, BitArray a2)
        {
            // BitArray keeps the first bit of each byte in its lowest position. Both inputs are
            // padded to whole bytes and each byte's bits reversed, the arrays are cut back to
            // their lengths, joined and padded, and each byte reversed again. For byte-aligned
            // inputs the result's bytes are a1's bytes followed by a2's: 0xA0 and 0x12 0x34 give
            // 0xA0 0x12 0x34.
            int i;
            bool b;

            int c1 = a1.Count;
            int c2 = a2.Count;

            // The caller's a1 and a2 are changed in place: padded here, bit-reversed below and
            // then reset to c1 and c2 bits, so afterwards they no longer hold their original bit
            // order.
            if (c1 % 8 != 0)
                a1.Length += 8 - (c1 % 8);

            if (c2 % 8 != 0)
                a2.Length += 8 - (c2 % 8);

            for (i = 0; i <= (a1.Count / 8) - 1; i++)
            {
                b = a1[i * 8];
                a1[i * 8] = a1[i * 8 + 7];
                a1[i * 8 + 7] = b;

                b = a1[i * 8 + 1];
                a1[i * 8 + 1] = a1[i * 8 + 6];
                a1[i * 8 + 6] = b;

                b = a1[i * 8 + 2];
                a1[i * 8 + 2] = a1[i * 8 + 5];
                a1[i * 8 + 5] = b;

                b = a1[i * 8 + 3];
                a1[i * 8 + 3] = a1[i * 8 + 4];
                a1[i * 8 + 4] = b;
            }

            for (i = 0; i <= (a2.Count / 8) - 1; i++)
            {
                b = a2[i * 8];
                a2[i * 8] = a2[i * 8 + 7];
                a2[i * 8 + 7] = b;

                b = a2[i * 8 + 1];
                a2[i * 8 + 1] = a2[i * 8 + 6];
                a2[i * 8 + 6] = b;

                b = a2[i * 8 + 2];
                a2[i * 8 + 2] = a2[i * 8 + 5];
                a2[i * 8 + 5] = b;

                b = a2[i * 8 + 3];
                a2[i * 8 + 3] = a2[i * 8 + 4];
                a2[i * 8 + 4] = b;
            }

            // With the lengths back at c1 and c2, x receives c1 bits from a1 followed directly by
            // c2 bits from a2.
            a1.Length = c1;
            a2.Length = c2;

            // x is rounded up to whole bytes: c1 + c2 = 13 gives 13 + (8 - 5) % 8 = 16; an exact
            // multiple of 8 adds nothing because of the outer % 8.
            bool[] x = new bool[c1 + c2 + (8 - (c1 + c2) % 8) % 8];
            a1.CopyTo(x, 0);
            a2.CopyTo(x, a1.Count);

            // Reverses each byte of x back into BitArray order, so the bytes of the returned array
            // follow the order in which the bits were joined.
            for (i = 0; i <= (x.Length / 8) - 1; i++)
            {
                b = x[i * 8];
                x[i * 8] = x[i * 8 + 7];
                x[i * 8 + 7] = b;

                b = x[i * 8 + 1];
                x[i * 8 + 1] = x[i * 8 + 6];
                x[i * 8 + 6] = b;

                b = x[i * 8 + 2];
                x[i * 8 + 2] = x[i * 8 + 5];
                x[i * 8 + 5] = b;

                b = x[i * 8 + 3];
                x[i * 8 + 3] = x[i * 8 + 4];
                x[i * 8 + 4] = b;
            }

            return new BitArray(x);
        }

        /// <summary>
        /// Diese Funktion füllt die CodingMask mit den Variablenwerten und erstellt die Bytearrays für Fix- und Variablendaten
        /// </summary>
        private void GetDataFromCodingMask(TDataCarrier oTrack, int nMH, out byte[] aFixData, out int nFixBits, out byte[] aVarData, out int nVarBits)
        {
            // Writes the values from FTEDFiles[nMH] into the items of oTrack.oCodingMask itself,
            // then adds every item to a new mask with the same name, description, number and
            // number length, tagged as fixed or variable data, and lets that mask encode both byte
            // arrays with their bit counts.
            int i;
            int j;
            int nVarNr;
            bool lVarExists = false;
            int nFixBitLen; // Laenge Fixfelder
            int nSet;       // Jahr, Monat, Tag
            int nValue;
            int nLeadingBits;
            TMaskVar oMaskVar;
            CodingMask oCodingMask = new CodingMask(oTrack.oCodingMask.Name, oTrack.oCodingMask.Description, oTrack.oCodingMask.MaskNumber, oTrack.oCodingMask.MaskNoBitLength);

            // Summe der Bits für FIX- und VAR-Felder ermitteln
            nFixBitLen = 0;
            // First pass: total bit length of all items; nLeadingBits is how many bits stay fixed
            // when the last nVarBitOffset bits are variable. Example: items of 10, 20 and 30 bits
            // with nVarBitOffset 30 give nLeadingBits 30.
            for (i = 0; i <= oTrack.oCodingMask.CodingMaskItems.Count - 1; i++)
            {
                nFixBitLen = nFixBitLen + oTrack.oCodingMask.CodingMaskItems[i].BitLength;
            }

            nLeadingBits = nFixBitLen - oTrack.nVarBitOffset;

            // nFixBitLen is reused as the start offset of the current item; lVarExists is never
            // reset inside the loop, so once an item is variable, every later item is too.
            nFixBitLen = 0;
            lVarExists = false;
            for (i = 0; i <= oTrack.oCodingMask.CodingMaskItems.Count - 1; i++)
            {
                // AttributName (=VariablenNr.) aus CodingMaskItem holen
                nVarNr = System.Convert.ToInt32(oTrack.oCodingMask.CodingMaskItems[i].VariableName);

                // VariableMask durchsuchen nach Datenfeldern in CM suchen
                if (nMH != -1)
                {
                    // Every entry with a matching nVarNr is applied in list order, so with
                    // duplicates the last one wins; an item with no match keeps its value, and nMH
                    // of -1 skips all lookups.
                    for (j = 0; j <= ((TTEDFile)FTEDFiles[nMH]).aMaskVar.Count - 1; j++)
                    {
                        oMaskVar = ((TTEDFile)FTEDFiles[nMH]).aMaskVar[j];
                        if (oMaskVar.nVarNr == nVarNr)
                        {
                            // nVarType selects the source field: 1 nValue, 2 fValue, 3 dtValue, 0
                            // sValue. A value whose type does not fit the item's class is silently
                            // ignored.
                            switch (oMaskVar.nVarType)
                            {
                                case 1:
                                    // Integer: Wert setzen, unterschiedliche Längen nicht berücksichtigt
                                    if (oTrack.oCodingMask.CodingMaskItems[i] is CodingMaskItemInteger)
                                    {
                                        ((CodingMaskItemInteger)oTrack.oCodingMask.CodingMaskItems[i]).Value = oMaskVar.nValue;
                                    }
                                    else if (oTrack.oCodingMask.CodingMaskItems[i] is CodingMaskItemFloat)
                                    {
                                        ((CodingMaskItemFloat)oTrack.oCodingMask.CodingMaskItems[i]).Value = System.Convert.ToSingle(oMaskVar.nValue);
                                    }
                                    break;

                                case 2:
                                    if (oTrack.oCodingMask.CodingMaskItems[i] is CodingMaskItemInteger)
                                    {
                                        ((CodingMaskItemInteger)oTrack.oCodingMask.CodingMaskItems[i]).Value = System.Convert.ToInt32(oMaskVar.fValue);
                                    }
                                    else if (oTrack.oCodingMask.CodingMaskItems[i] is CodingMaskItemFloat)
                                    {
                                        ((CodingMaskItemFloat)oTrack.oCodingMask.CodingMaskItems[i]).Value = System.Convert.ToSingle(oMaskVar.fValue);
                                    }
                                    break;

                                case 3:
                                    if (oTrack.oCodingMask.CodingMaskItems[i] is CodingMaskItemDate)
                                    {
                                        Date sdtData = new Date(oMaskVar.dtValue); ;
                                        ((CodingMaskItemDate)oTrack.oCodingMask.CodingMaskItems[i]).Value = sdtData;
                                    }
                                    else if (oTrack.oCodingMask.CodingMaskItems[i] is CodingMaskItemTime)
                                    {
                                        Time dtTime = new Time(oMaskVar.dtValue); ;
                                        ((CodingMaskItemTime)oTrack.oCodingMask.CodingMaskItems[i]).Value = dtTime;
                                    }
                                    else if (oTrack.oCodingMask.CodingMaskItems[i] is CodingMaskItemDateTime)
                                    {
                                        ((CodingMaskItemDateTime)oTrack.oCodingMask.CodingMaskItems[i]).Value = oMaskVar.dtValue;
                                    }
                                    // Compact-Datum als Integer eintragen
                                    else if (oTrack.oCodingMask.CodingMaskItems[i] is CodingMaskItemInteger)
                                    {
                                        // Compact date for integer items, mirroring the decode:
                                        // months since 1996 kept to 8 bits, above a 5-bit day (13
                                        // bits); time is hour << 6 plus minute (11 bits). A 13-bit
                                        // item gets the date, 11 bits the time, other lengths
                                        // (date << 11) + time. Example: 5 years 2 months past
                                        // 1996, day 15, 14:30 gives 1999, 926 and 4094878.
                                        nValue = (oMaskVar.dtValue.Year - 1996) * 12;
                                        nValue = nValue + oMaskVar.dtValue.Month - 1;
                                        nValue = nValue & 255;
                                        nSet = nValue << 5;
                                        nSet = nSet + oMaskVar.dtValue.Day;

                                        nValue = oMaskVar.dtValue.Hour << 6;
                                        nValue = nValue + oMaskVar.dtValue.Minute;

                                        if (((CodingMaskItemInteger)oTrack.oCodingMask.CodingMaskItems[i]).BitLength == 13)
                                        {
                                            ((CodingMaskItemInteger)oTrack.oCodingMask.CodingMaskItems[i]).Value = nSet;
                                        }
                                        else if (((CodingMaskItemInteger)oTrack.oCodingMask.CodingMaskItems[i]).BitLength == 11)
                                        {
                                            ((CodingMaskItemInteger)oTrack.oCodingMask.CodingMaskItems[i]).Value = nValue;
                                        }
                                        else
                                        {
                                            ((CodingMaskItemInteger)oTrack.oCodingMask.CodingMaskItems[i]).Value = (nSet << 11) + nValue;
                                        }
                                    }
                                    break;

                                case 0:
                                    if (oTrack.oCodingMask.CodingMaskItems[i] is CodingMaskItemStringAscii)
                                    {
                                        ((CodingMaskItemStringAscii)oTrack.oCodingMask.CodingMaskItems[i]).Value = oMaskVar.sValue;
                                    }
                                    else if (oTrack.oCodingMask.CodingMaskItems[i] is CodingMaskItemStringCompressed)
                                    {
                                        ((CodingMaskItemStringCompressed)oTrack.oCodingMask.CodingMaskItems[i]).Value = oMaskVar.sValue;
                                    }
                                    break;

                            }
                        }
                    }
                }

                // An item becomes variable if its number equals the nVarBitBegin recorded while
                // decoding, or, when nVarBitOffset is positive, if its start offset has reached
                // nLeadingBits. In the example above, the items starting at 0 and 10 stay fixed
                // and the one starting at 30 is variable.
                if (nVarNr == oTrack.nVarBitBegin)
                    lVarExists = true;
                else
                    if (oTrack.nVarBitOffset > 0 && nFixBitLen >= nLeadingBits)
                        lVarExists = true;

                // Wert in CodingMask eintragen
                if (lVarExists == true)
                {
                    oCodingMask.Add(oTrack.oCodingMask.CodingMaskItems[i], CodingMask.DataTargetOption.VariableData);
                }
                else
                {
                    oCodingMask.Add(oTrack.oCodingMask.CodingMaskItems[i], CodingMask.DataTargetOption.FixedData);
                }
                // Advanced after the decision, so the comparison above uses the item's start
                // offset, not its end.
                nFixBitLen = nFixBitLen + oTrack.oCodingMask.CodingMaskItems[i].BitLength;
            }

            // Bytearrays erstellen
            oCodingMask.EncodeFixData(out aFixData, out nFixBits);
            oCodingMask.EncodeVarData(out aVarData, out nVarBits);
        }
    }
}
