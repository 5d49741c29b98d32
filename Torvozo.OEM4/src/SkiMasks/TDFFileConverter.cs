/*
 * Reads mask definitions from a file or a byte array and turns one selected mask into a
 * CodingMask. Each load reads a CHeader from the start of the stream, then as many CMask records
 * as the header reports, and stores them in listMaskPtr. A mask number is then matched against
 * those records, and one CodingMask item is built for each variable of the match, typed by the
 * variable's type code. The properties expose state left by the most recent call, and the array
 * path also computes a total mask size and a variable offset.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;

namespace SkiMasks
{
    /// <summary>
    /// Loads coding masks from a mask file or byte array.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class TDFFileConverter
    {

        /// <summary>
        /// Holds every CMask read by the latest load, in file order. Each load clears and refills
        /// this same list instead of creating a new one, so a reference taken from aMasks shows the
        /// next load's contents.
        /// </summary>
        private ArrayList listMaskPtr;
        /// <summary>
        /// Filled only by GetCodingMaskFromArray, where variable number 53 changes how it grows.
        /// </summary>
        private int FVarBitOffset;
        /// <summary>
        /// Header mask size plus 16 plus the sizes of all variables of the selected mask. It is
        /// zero after an array lookup that found no matching mask.
        /// </summary>
        private int FMaskSize;
        /// <summary>
        /// Set only by LoadFromFile when a mask number matches. If there is no match, the value
        /// from an earlier call remains.
        /// </summary>
        private CMask FSelectedMask;
        /// <summary>
        /// Replaced on each load. Its mask count decides how many CMask records are read after it.
        /// </summary>
        public CHeader header;
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sFilename"></param>
        /// <param name="nMaskNr"></param>
        /// <returns></returns>
        public CodingMask LoadFromFile(String sFilename, int nMaskNr)
        {
          CodingMask cMask = null;

          if (listMaskPtr == null)
            listMaskPtr = new ArrayList();
          else
            listMaskPtr.Clear();

          // Access i/o interface
          FileStream fileStream = new FileStream(sFilename, FileMode.Open,
            FileAccess.Read, FileShare.Read);
          BinaryReader binaryReader = new BinaryReader(fileStream);
          binaryReader.BaseStream.Position = 0;

          // Read mask header
          this.header = new CHeader();
          // The header has to be read first. The reader is left at the first mask record, and
          // GetNumOfMasks sets the length of the loop.
          this.header.Serialize(binaryReader);
          int numOfMasks = this.header.GetNumOfMasks();

          // Read all masks
          for (int i = 0; i < numOfMasks; i++)
          {
            CMask mask = new CMask();
            mask.Serialize(binaryReader);
            listMaskPtr.Add(mask);
          }
          // The streams are closed before any mask is selected, and the remaining work uses only
          // the CMask objects in listMaskPtr. An nMaskNr of -1 stops right after loading, so a
          // caller can just fill aMasks.
          fileStream.Close();
          binaryReader.Close();

          // No mask selected
          if (nMaskNr == -1)
            return null;

          // Create mask
          CMask tMask = null;
          string sMaskName = "";
          string sMaskMediaName = "";
          int nMaskNumber = -1;
          int nmaskSize = 0;
          // Masks are searched by their stored number, not by position, and the first match wins.
          // The size always comes from header entry 0, whichever mask matches.
          for (int i = 0; i < numOfMasks; i++)
          {
            tMask = listMaskPtr[i] as CMask;
            if (tMask.GetMaskNumber() == nMaskNr)
            {
              this.FSelectedMask = tMask;
              sMaskName = tMask.GetMaskName();
              sMaskMediaName = tMask.GetMaskName();
              nMaskNumber = tMask.GetMaskNumber();
              nmaskSize = this.header.GetMaskNrSize(0);
              break;
            }
          }

          // Get all variables in selected mask
          if (nMaskNumber != -1)
          {
            // Reached only when a match was found. Otherwise cMask stays null and null is
            // returned.
            cMask = new CodingMask(sMaskName, sMaskMediaName, nMaskNumber, nmaskSize);
            int nVars = tMask.GetNumOfVars();
            for (int i = 0; i < nVars; i++)
            {
              UInt16 nNumber = tMask.GetVarNumber(i);
              UInt16 nType = tMask.GetVarType(i);
              UInt16 nSize = tMask.GetVarSize(i);
      

              // Construct mask item
              string sNumber = nNumber.ToString();
              int iSize = (int)nSize;
               // Each type code maps to one item class. Date, time and datetime items take no
               // size. ASCII strings get size/8 characters and compressed strings size/6, so a
               // size of 48 gives 6 or 8 characters. Unknown codes add nothing.
               switch ((MASK_VAR_TYPE)nType)
              {
                case MASK_VAR_TYPE.VAR_DUMMY:
                  cMask.Add(new CodingMaskItemDummy(iSize));
                  break;
                case MASK_VAR_TYPE.VAR_INTEGER:
                  cMask.Add(new CodingMaskItemInteger(sNumber, iSize));
                  break;
                case MASK_VAR_TYPE.VAR_FLOAT:
                  cMask.Add(new CodingMaskItemFloat(sNumber, iSize));
                  break;
                case MASK_VAR_TYPE.VAR_DATE:
                  cMask.Add(new CodingMaskItemDate(sNumber));
                  break;
                case MASK_VAR_TYPE.VAR_TIME:
                  cMask.Add(new CodingMaskItemTime(sNumber));
                  break;
                case MASK_VAR_TYPE.VAR_DATETIME:
                  cMask.Add(new CodingMaskItemDateTime(sNumber));
                  break;
                case MASK_VAR_TYPE.VAR_ASCII:
                  cMask.Add(new CodingMaskItemStringAscii(sNumber, iSize / 8));
                  break;
                case MASK_VAR_TYPE.VAR_COMPRESSED:
                  cMask.Add(new CodingMaskItemStringCompressed(sNumber, iSize / 6));
                  break;
                default:
                  break;
              }
            }
          }

          // Exit with coding mask
          return cMask;
        }

        /// <summary>
        /// Load all masks from an ted file to array.
        /// This method is mainly used for load ted file from mediaexportarticle.dat
        /// </summary>
        /// <param name="oData">ted file object that already saved in mediaexportarticle.dat</param>
        public void LoadFromArray(byte[] oData)
        {
          // The counters are reset so that MaskSize and VarBitOffset read zero after a plain array
          // load. FSelectedMask is not touched.
          this.FVarBitOffset = 0;
          this.FMaskSize = 0;

          if (listMaskPtr == null)
            listMaskPtr = new ArrayList();
          else
            listMaskPtr.Clear();
          
          // Access i/o interface
          MemoryStream fileStream = new MemoryStream(oData);
          BinaryReader binaryReader = new BinaryReader(fileStream);
          binaryReader.BaseStream.Position = 0;

          // Read mask header
          this.header = new CHeader();
          this.header.Serialize(binaryReader);
          int numOfMasks = this.header.GetNumOfMasks();

          // Read all masks
          for (int i = 0; i < numOfMasks; i++)
          {
            CMask mask = new CMask();
            mask.Serialize(binaryReader);
            listMaskPtr.Add(mask);
          }
          fileStream.Close();
          binaryReader.Close();
        }
        /// <summary>
        /// Get number of variables in selected mask and save it to a CodingMask
        /// </summary>
        /// <param name="oData">ted file object that already saved in mediaexportarticle.dat</param>
        /// <param name="nMaskNr">mask number that want to be loaded</param>
        /// <returns>CodingMask of mask with number = nMaskNr</returns>
        public CodingMask GetCodingMaskFromArray(byte[] oData, int nMaskNr)
        {
          // Both counters start at zero on every call and grow only if nMaskNr matches a mask.
          this.FVarBitOffset = 0;
          this.FMaskSize = 0;

          CodingMask cMask = null;

          if (listMaskPtr == null)
            listMaskPtr = new ArrayList();
          else
            listMaskPtr.Clear();
          
          // Access i/o interface
          MemoryStream fileStream = new MemoryStream(oData);
          BinaryReader binaryReader = new BinaryReader(fileStream);
          binaryReader.BaseStream.Position = 0;

          // Read mask header
          this.header = new CHeader();
          this.header.Serialize(binaryReader);
          int numOfMasks = this.header.GetNumOfMasks();

          // Read all masks
          for (int i = 0; i < numOfMasks; i++)
          {
            CMask mask = new CMask();
            mask.Serialize(binaryReader);
            listMaskPtr.Add(mask);
          }

          // Create mask
          CMask tMask = null;
          string sMaskName = "";
          string sMaskMediaName = "";
          int nMaskNumber = -1;
          int nmaskSize = 0;
          for (int i = 0; i < numOfMasks; i++)
          {
            tMask = listMaskPtr[i] as CMask;
            if (tMask.GetMaskNumber() == nMaskNr)
            {
              sMaskName = tMask.GetMaskName();
              sMaskMediaName = tMask.GetMaskName();
              nMaskNumber = tMask.GetMaskNumber();
              nmaskSize = this.header.GetMaskNrSize(0);
              // Starts the total at the header size plus 16, and the variable loop adds each
              // variable's size to it.
              this.FMaskSize = nmaskSize + 16;
              break;
            }
          }

          // Get all variables in selected mask
          if (nMaskNumber != -1)
          {
            bool bFoundVarBinary = false;//to caculate only data if it still less than data binary
            // Items start with the chip target. From variable 53 on, every item, 53 included, is
            // added with the binary target.
            CodingMask.DataTargetOption oTargetOption = CodingMask.DataTargetOption.Chip;
            cMask = new CodingMask(sMaskName, sMaskMediaName, nMaskNumber, nmaskSize);
            int nVars = tMask.GetNumOfVars();
            for (int i = 0; i < nVars; i++)
            {
              UInt16 nNumber = tMask.GetVarNumber(i);
              UInt16 nType = tMask.GetVarType(i);
              UInt16 nSize = tMask.GetVarSize(i);

              this.FMaskSize = this.FMaskSize + nSize;
              //to adjust the write variable number. exclude var data binary
              if (nNumber == 53)//est #define EST_VAR_DATA_BINARY 53
              {
                // Variable 53 adds the header mask size to the offset instead of its own size, and
                // no later sizes are added. Example: with header size 8 and variables 1 (16), 2
                // (32), 53 (64) and 4 (8), VarBitOffset is 16+32+8 = 56 and MaskSize is
                // 8+16+16+32+64+8 = 144.
                this.FVarBitOffset = this.FVarBitOffset + nmaskSize;
                bFoundVarBinary = true;
                oTargetOption = CodingMask.DataTargetOption.Binary;
              }
              else if (bFoundVarBinary == false)
              {
                this.FVarBitOffset = this.FVarBitOffset + nSize;
              }

              // Construct mask item
              string sNumber = nNumber.ToString();
              int iSize = (int)nSize;
              switch ((MASK_VAR_TYPE)nType)
              {
                case MASK_VAR_TYPE.VAR_DUMMY:
                  cMask.Add(new CodingMaskItemDummy(iSize), oTargetOption);
                  break;
                case MASK_VAR_TYPE.VAR_INTEGER:
                  cMask.Add(new CodingMaskItemInteger(sNumber, iSize), oTargetOption);
                  break;
                case MASK_VAR_TYPE.VAR_FLOAT:
                  cMask.Add(new CodingMaskItemFloat(sNumber, iSize), oTargetOption);
                  break;
                case MASK_VAR_TYPE.VAR_DATE:
                  cMask.Add(new CodingMaskItemDate(sNumber), oTargetOption);
                  break;
                case MASK_VAR_TYPE.VAR_TIME:
                  cMask.Add(new CodingMaskItemTime(sNumber), oTargetOption);
                  break;
                case MASK_VAR_TYPE.VAR_DATETIME:
                  cMask.Add(new CodingMaskItemDateTime(sNumber), oTargetOption);
                  break;
                case MASK_VAR_TYPE.VAR_ASCII:
                  cMask.Add(new CodingMaskItemStringAscii(sNumber, iSize / 8), oTargetOption);
                  break;
                case MASK_VAR_TYPE.VAR_COMPRESSED:
                  cMask.Add(new CodingMaskItemStringCompressed(sNumber, iSize / 6), oTargetOption);
                  break;
                default:
                  break;
              }
            }
          }

          // Exit with coding mask
          fileStream.Close();
          binaryReader.Close();
          return cMask;
        }
        /// <summary>
        /// 
        /// </summary>
        public int VarBitOffset {
            // Sum described at GetCodingMaskFromArray. LoadFromArray resets it to 0, and
            // LoadFromFile leaves the earlier value.
            get {
                return FVarBitOffset;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public int MaskSize {
            // Meaningful only after GetCodingMaskFromArray. The other loaders either reset it to 0
            // or leave it as it was.
            get {
                return FMaskSize;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public System.Collections.ArrayList aMasks {
            // The live list of CMask records from the last load. It is cleared and refilled by the
            // next load.
            get {
                return listMaskPtr;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public CMask oSelectedMask {
            // The mask matched by the last LoadFromFile. The array loaders never set it.
            get {
                return FSelectedMask;
            }
        }
    }
}
