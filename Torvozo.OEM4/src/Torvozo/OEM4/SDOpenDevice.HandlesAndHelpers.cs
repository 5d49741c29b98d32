/*
 * Manages the handle tables of the device class and the helpers that work on them. Devices,
 * data-carrier tracks and TED files sit in FDevices, FTracks and FTEDFiles. GetCommHandle and
 * GetTrackHandle draw numbers from one space shared by all three lists, and CloseHandle finds a
 * number in whichever list holds it and tears that entry down. GetVarProperty maps a handle to a
 * track and queries the mask selected in its TDF converter, which GetTDFFileConverter finds or
 * loads through global lists kept between calls. ReadAllBarcodes and AddBarcodes take list
 * indices, not handles, to read barcodes into a track or to put them on a ticket imprint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Management;
using Torvozo.OEM4;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices;
using static TorvoZo.Oss.Devices.Bll4;
using TorvoZo.Oss.DataCarriers;
using Layer = TorvoZo.Oss.DataCarriers.Layer;

namespace Torvozo.OEM4
{
    public partial class SDOpenDevice : ISDOpenDevice
    {
        /// <summary>
        /// Returns true only when nKtNr and nKpNr carry the same upper 16 bits (p) and a single
        /// entry of FVirtSki.oVSPers lists both nGrNr in aGrNr and p in aPoNr. For example,
        /// 0x00030010 and 0x00030020 both give p = 3, so an entry with the group and 3 among its
        /// aPoNr passes. The same values with 0x00040020 as nKpNr fail at once.
        /// </summary>
        private Boolean CheckVirtSkiSecurity(int nGrNr, int nKtNr, int nKpNr)
        {
        int i, j, p;
        Boolean result = false;

            // >> on int is an arithmetic shift, so a negative number yields a negative p;
            // Convert.ToInt32 of an int only returns it unchanged.
            p = System.Convert.ToInt32(nKtNr >> 16);
            if (System.Convert.ToInt32(nKpNr >> 16) != p)
                return result;
            
            for (i = 0; i <= FVirtSki.oVSPers.Count - 1; i++)
            {
                for (j = 0; j <= ((FVirtSki.oVSPers[i].aGrNr.Length) - 1); j++)
                {
                    if (FVirtSki.oVSPers[i].aGrNr[j] == nGrNr)
                    {
                        result = true;
                        break;
                    }
                }
                if (result == true)
                {
                    // The group match is dropped again so that it counts only together with a
                    // matching point number in the same entry; an entry matching only the group
                    // lets the search go on to the next entry.
                    result = false;
                    for (j = 0; j <= ((FVirtSki.oVSPers[i].aPoNr.Length) - 1); j++)
                    {
                        if (FVirtSki.oVSPers[i].aPoNr[j] == p)
                        {
                            result = true;
                            break;
                        }
                    }
                    if (result == true)
                        return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Counts whole days of the date part times 86400 plus the seconds of the time of day, with
        /// no time-zone conversion, so DateTimeKind is ignored. For example, 1970-01-02 00:00:30
        /// gives 86400 + 30 = 86430. Fractional seconds are rounded by Convert.ToUInt32 to the
        /// nearest integer, with ties going to even. A date before 1970 gives a negative value, on
        /// which Convert.ToUInt32 throws OverflowException.
        /// </summary>
        private UInt32 DateTimeToUnix(System.DateTime dtTimeStamp)
        {
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            TimeSpan sp = dtTimeStamp.Date - dt;
            UInt32 nRet = Convert.ToUInt32(sp.Days * 86400 + dtTimeStamp.TimeOfDay.TotalSeconds);
            return nRet;
        }

        /// <summary>
        /// Looks first in __Global.aTDFiles for an entry with the application number and loads its
        /// converter on first use. It then falls back to a file named after the id in
        /// __Global.sTDFPath, cached in __Global.aAIFiles. nResult is -50 when no file is found and
        /// -51 when the fallback file fails to load or loads without a header. It is set to 0 only
        /// on the fallback path, so a converter taken from aTDFiles comes back with nResult left at
        /// -50.
        /// </summary>
        private SkiMasks.TDFFileConverter GetTDFFileConverter(int nApplicationId, ref int nResult)
        {
        int i;
        SkiMasks.TDFFileConverter result = null;
        SkiMasks.TDFFileConverter oConverter = null;
        String sFilename;
        TTDFiles oBusTicket;

            
            nResult = -50;
            // A null path becomes empty so Path.Combine can run, and combining with an empty path
            // returns the file name as it is.
            if (__Global.sTDFPath == null)
                __Global.sTDFPath = "";

            if (__Global.aTDFiles != null)
            {
                for (i = 0; i <= __Global.aTDFiles.Count - 1; i++)
                {
                    if (__Global.aTDFiles[i].nApplNr == nApplicationId)
                    {
                        // A null header marks a converter that has not been loaded yet; once
                        // loaded, it stays in the global list and later calls reuse it without
                        // touching the disk.
                        if (__Global.aTDFiles[i].oTDFFile.header == null)
                        {
                            sFilename = __Global.aTDFiles[i].sFilename;
                            // The stored name is tried as given, which is absolute or relative to
                            // the working directory, and only then relative to sTDFPath.
                            if (!File.Exists(sFilename))
                                sFilename = Path.Combine(__Global.sTDFPath, __Global.aTDFiles[i].sFilename);
                            if (File.Exists(sFilename))
                            {
                                try
                                {
                                    __Global.aTDFiles[i].oTDFFile.LoadFromFile(sFilename, -1);
                                    // A load that worked is taken over before leaving the loop.
                                    if (__Global.aTDFiles[i].oTDFFile.header != null)
                                        oConverter = __Global.aTDFiles[i].oTDFFile;
                                    // The loop also ends here when the load did not throw but left
                                    // the header null; later entries with the same application
                                    // number are then not tried, and the fallback below runs.
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    // A failed load is swallowed; the header check that follows
                                    // fails, so the loop goes on with the next entry.
                                    nResult = -50;
                                }
                            }
                        }
                        // Covers entries already loaded by an earlier call as well as the one just
                        // loaded.
                        if (__Global.aTDFiles[i].oTDFFile.header != null)
                        {
                            oConverter = __Global.aTDFiles[i].oTDFFile;
                            break;
                        }
                    }
                }
            }
            // The fallback name is "ai" plus the id zero-padded to six digits, so application 42
            // looks for ai000042.tdf in sTDFPath.
            if (oConverter == null)
            {
                // jetzt den alten Weg versuchen
                sFilename = Path.Combine(__Global.sTDFPath, string.Format(@"ai{0:d6}.tdf", nApplicationId));
                if (!File.Exists(sFilename))
                {
                    nResult = -50;
                    return result;
                }

                if (__Global.aAIFiles == null)
                    __Global.aAIFiles = new List<TTDFiles>();

                oBusTicket = null;
                for (i = 0; i <= __Global.aAIFiles.Count - 1; i++)
                {
                    if (__Global.aAIFiles[i].nApplNr == nApplicationId)
                    {
                        oBusTicket = __Global.aAIFiles[i];
                        break;
                    }
                }
                // A new entry is registered before loading is tried, so an entry whose load fails
                // stays in aAIFiles with a null header and is loaded again on the next call.
                if (oBusTicket == null)
                {
                    oBusTicket = new TTDFiles();
                    oBusTicket.sFilename = sFilename;
                    oBusTicket.nApplNr = nApplicationId;
                    oBusTicket.nGesNrFrom = 0x0001;
                    oBusTicket.nGesNrTo = 0x1FFF; // insgesamt 8191 Masken
                    oBusTicket.oTDFFile = new SkiMasks.TDFFileConverter();
                    __Global.aAIFiles.Add(oBusTicket);
                }

                try
                {
                    // Loading happens only once per cached entry; a converter that already has a
                    // header is handed out directly.
                    if (oBusTicket.oTDFFile.header == null)
                        oBusTicket.oTDFFile.LoadFromFile(sFilename, -1);
                    if (oBusTicket.oTDFFile.header != null)
                    {
                        result = oBusTicket.oTDFFile;
                        nResult = 0;
                    }
                    else
                        nResult = -51;
                }
                catch (Exception ex)
                {
                    nResult = -51;
                }
            }
            else
                result = oConverter;
            return result;
        }

        /// <summary>
        /// With lCommHandle set, nHandle is a communication handle, and the device's track is used,
        /// being created on first need. Otherwise nHandle is taken as a track handle. Negative
        /// codes from CheckHandle or CheckTrackHandle are returned unchanged, -50 means the track's
        /// converter has no selected mask, and -1 an unhandled property. sFunc only labels the log
        /// lines.
        /// </summary>
        private int GetVarProperty(int nHandle, int nVarIndex, Boolean lCommHandle, string sFunc, TVarProperty oProperty)
        {
            int nIdxDevice, nIdxTrack;
            int nRet;

            if (FDebug)
                __Global.WriteLog(string.Format("{2}({0},{1})", nHandle, lCommHandle, sFunc));
                
            if (lCommHandle)
            {
                nIdxDevice = CheckHandle(nHandle);
                if (nIdxDevice < 0)
                {
                    nRet = nIdxDevice;
                    if (FDebug)
                        __Global.WriteLog(string.Format("{1}={0}", nRet, sFunc));
                    return nRet;
                }
                // A device without a track gets one here through GetTrackHandle(-1, -1), and its
                // handle is kept on the device so later calls reuse the same track.
                if (((TDevice)(FDevices[nIdxDevice])).nTrackHandle == -1)
                    ((TDevice)FDevices[nIdxDevice]).nTrackHandle = GetTrackHandle(-1, -1);
                nIdxTrack = ((TDevice)FDevices[nIdxDevice]).nTrackHandle;
            }
            else
                nIdxTrack = nHandle;
            // Up to here nIdxTrack holds a handle; CheckTrackHandle's result serves as the index
            // into FTracks, and a negative result is passed back as the error.
            nIdxTrack = CheckTrackHandle(nIdxTrack);
            if (nIdxTrack < 0)
            {
                nRet = nIdxTrack;
                if (FDebug)
                    __Global.WriteLog(string.Format("{1}={0}", nRet, sFunc));
                return nRet;
            }

            if ((((TDataCarrier)(FTracks[nIdxTrack])).oTDFFile.oSelectedMask) != null)
            {
                // nVarIndex is passed on for every property except NumOfVars, which ignores it.
                switch (oProperty)
                {
                    case TVarProperty.NumOfVars:
                    nRet = ((TDataCarrier)(FTracks[nIdxTrack])).oTDFFile.oSelectedMask.GetNumOfVars();
                    break;
                    case TVarProperty.VarNumber:
                    nRet = ((TDataCarrier)(FTracks[nIdxTrack])).oTDFFile.oSelectedMask.GetVarNumber(nVarIndex);
                    break;
                    case TVarProperty.VarDimension:
                    nRet = ((TDataCarrier)(FTracks[nIdxTrack])).oTDFFile.oSelectedMask.GetVarSize(nVarIndex);
                    break;
                    case TVarProperty.VarType:
                    nRet = ((TDataCarrier)(FTracks[nIdxTrack])).oTDFFile.oSelectedMask.GetVarType(nVarIndex);
                    break;
                    default:
                    nRet = -1;
                    break;
                }
            }
            else
                nRet = -50;

            if (FDebug)
                __Global.WriteLog(string.Format("{1}={0}", nRet, sFunc));

            return nRet;
        }

        /// <summary>
        /// nH and nTH are positions in FDevices and FTracks, not handles. Only a Co460Device is
        /// read: it is claimed, the ticket is fed to the print position and Track1Barcode1 is read
        /// with 1000 as the timeout argument, without eject. The return value is the number of
        /// barcode layers stored on the track, 0 for other device types, or the code from
        /// ErrorHandling after a device exception.
        /// </summary>
        private int ReadAllBarcodes(int nH, int nTH, BarcodeSymbology Symbology)
        {
            int result = 0;
            int i;
            DataCarrierReadParams arg;
            TicketFeedParams arg0;
            DataCarrierReadResult dataCarrierReadResult;

            TDevice dev = ((TDevice)(FDevices[nH]));

            // The track's list is created on first use and emptied on every call, so results of an
            // earlier read never remain alongside new ones.
            if (((TDataCarrier)(FTracks[nTH])).aBarcodes == null)
                ((TDataCarrier)(FTracks[nTH])).aBarcodes = new List<BarcodeLayer>();

            ((TDataCarrier)(FTracks[nTH])).aBarcodes.Clear();

            try {
                if ((dev.oDevice != null) && (dev.oDevice is Co460Device)){
                    dev.oDevice.Claim();
                    var read = (IDataCarrierReader)dev.oDevice;
                    arg0 = new TicketFeedParams(TicketPosition.Print);
                    arg = new DataCarrierReadParams(DataCarrierReadWritePosition.Track1Barcode1);
                    // The ticket stays in the device after reading.
                    arg.Eject = false;
                    dataCarrierReadResult = read.ReadDataCarrier(arg0, arg, 1000);
                    if (((dataCarrierReadResult.DataCarrier != null) && dataCarrierReadResult.DataCarrier.ContainsBarcodeLayer()))
                    {
                        for (i = 0; i <= dataCarrierReadResult.DataCarrier.Layers.Count - 1; i++)
                        {
                            Layer layer = dataCarrierReadResult.DataCarrier.GetLayer(i);
                            if (layer is BarcodeLayer){
                                BarcodeLayer layer2 = layer as BarcodeLayer;
                                if (FDebug)
                                __Global.WriteLog(
                                "Symbol: " + ((BarcodeSymbology)layer2.BarcodeSymbology).ToString() +
                                " Height: " + layer2.ReadHeight.ToString() +
                                " Direction: " + layer2.ReadDirection +
                                " Position: " + layer2.ReadPosition +
                                " Side: " + layer2.ReadSide.ToString() +
                                " Data: " + layer2.ReadData +
                                " Error: " + layer2.ReadError);
                                // A Symbology of 0 accepts every symbology. Layers are compared by
                                // their numeric enum values, and any layer with a nonzero
                                // ReadError is left out and not counted.
                                if ((((int)Symbology == 0) || (int)layer2.BarcodeSymbology == (int)Symbology) && (layer2.ReadError ==0)){
                                    ((TDataCarrier)(FTracks[nTH])).aBarcodes.Add(layer2);
                                    result++;
                                }
                            }

                        }

                    }
                }
                
            } catch(OposDeviceException ex){
                result = ErrorHandling(ex, "ReadBarcode"); 
                // On each of the three device exception types ClearTrack is called on the track;
                // other exceptions propagate after the finally block has run.
                ClearTrack(nTH);
            } catch (Bll4DeviceException ex1){
                result = ErrorHandling(ex1, "ReadBarcode");
                ClearTrack(nTH);
            } catch(DeviceException ex){
                result = ErrorHandling(ex, "ReadBarcode"); 
                // Only on the DeviceException path is code -11044 from ErrorHandling replaced by
                // -2503.
                if (result == -11044)
                    result = -2503;
                ClearTrack(nTH);
            } finally {
                // The device is released whenever it ended up claimed, including when reading
                // threw, and is not released when Claim itself never succeeded.
                if (dev.oDevice != null && dev.oDevice.IsClaimed())
                dev.oDevice.Release();
            }

            
            return result;

        }

        /// <summary>
        /// A device with lAllDTs accepts any directory, even null. Otherwise null or ChipId 13 is
        /// refused, and any ChipId other than 1 and 13 is accepted. For ChipId 1, the upper 32 bits
        /// of SerialNumber must equal one of the listed values or match one of the prefix patterns,
        /// and the chip flags must then pass the check in the try block.
        /// </summary>
        private Boolean IsDataCarrierOK(int nH, TorvoZo.Oss.Devices.Bll4.Directory oDir)
        {
            Boolean result;

            if (((TDevice)(FDevices[nH])).lAllDTs)
            {
                result = true;
                return result;
            }
            result = false;
            if (oDir != null)
            {
                if (oDir.ChipId != 13)
                {
                    if (oDir.ChipId == 1)
                    {
                        // Only the upper half of the 64-bit serial is used. The next line drops
                        // its low byte, and the mask after it also ignores the lowest remaining
                        // bit, so two neighbouring values 2k and 2k+1 compare equal against the
                        // same constant.
                        uint serialNumberHighPart = (uint)(oDir.SerialNumber >> 32);
                        uint highPartSector5678 = serialNumberHighPart >> 8;
                        uint highPartSector91011 = highPartSector5678 & 0xFFFFFE;

                        if ((serialNumberHighPart == 3759547494) ||
                            (serialNumberHighPart == 3759580262) ||
                            (serialNumberHighPart == 3759553638) ||
                            (serialNumberHighPart == 3759586306) ||
                            (serialNumberHighPart == 3759576066) ||
                            (highPartSector5678 == 14681090 && (serialNumberHighPart >> 4 & 1) == 0) ||
                            (highPartSector5678 == 14681408) ||
                            (highPartSector5678 == 14681344) ||
                            (highPartSector91011 == 14681984) ||
                            (highPartSector91011 == 14681856))
                        {
                            // When CreateCardFlags returns flags, bit 0x08 of ChipFlagsBytes[2]
                            // must be set and the manufacturer category must be Torvozo. A null
                            // result or any exception, including a flag array too short for index
                            // 2, accepts the carrier.
                            try {
                                CardFlags CF = DataCarrierHelper.CreateCardFlags(oDir.ChipFlagsVersion, oDir.ChipFlagsBytes);
                                if (CF != null){
                                    if ((oDir.ChipFlagsBytes[2] & 0x08) > 0 && CF.ManufacturerCategoryInfo == CardFlags.ManufacturerCategory.Torvozo)
                                        result = true;
                                }
                                else
                                    result = true;
                            }
                            catch(Exception ex){
                                result = true;
                            }
                        }
                    }
                    else
                        result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Scales image into a new bitmap of width by height pixels with the source resolution
        /// copied. Nearest-neighbour sampling without smoothing keeps hard module edges when a QR
        /// image is enlarged by a whole factor. The flipped tiling mode keeps border pixels from
        /// blending with transparency at the edges. The caller owns the returned bitmap; the source
        /// is not disposed here.
        /// </summary>
        private Bitmap ResizeImage(Image image, int width, int height)
        {
            Rectangle destRect = new Rectangle(0, 0, width, height);
            Bitmap destImage = new Bitmap(width, height);

            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (Graphics graphics = Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                graphics.SmoothingMode = SmoothingMode.None;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Collects the barcodes of the TED file nMH, then those of device nH; both InsertRange
        /// calls insert at position 0, so the TED entries end up first. An entry with X, Y and
        /// height all -1 is a placeholder that takes its position from the next template in the TED
        /// file's aBarcodeArrayFile. Each barcode is either drawn into imprint or handed to
        /// AddDataCarrierBarcode. nMH of -1 means no TED file.
        /// </summary>
        private void AddBarcodes(ref PrintMask printMask, int nH, int nMH, double nDPI, double nMaskDPI, TorvoZo.Oss.Devices.TicketPrinterCapabilities printCaps, ref Bitmap imprint)
        {
            int i, nBCIdx, nTmpBCIdx;
            int nLeft, nTop;
            SkiMasks.TBarcode barcode, fileBarcode;
            double nXPos, nYPos, nXPosTmp, nYPosTmp;
            double nWidthTmp, nHeightTmp;
            double nHeight, nWidth, nOffsetY, nOffsetX, nTicketHeight;
            int nRotation;
            String sBarcode;
            SkiMasks.TUnit oUnit;
            UInt32 nFlags;
            Boolean lBCFileAvailable;
            Boolean lImprintDrawn = false;
            List<SkiMasks.TBarcode> aBarcodes = new List<SkiMasks.TBarcode>();

            if (((TDevice)(FDevices[nH])).aBarcodeArray != null)
                aBarcodes.InsertRange(0, ((TDevice)(FDevices[nH])).aBarcodeArray);

            if ((nMH != -1) && (((TTEDFile)(FTEDFiles[nMH])).aBarcodeArray != null))
                aBarcodes.InsertRange(0, ((TTEDFile)(FTEDFiles[nMH])).aBarcodeArray);

            lBCFileAvailable = (nMH != -1) && (((TTEDFile)(FTEDFiles[nMH])).aBarcodeArrayFile != null && ((TTEDFile)(FTEDFiles[nMH])).aBarcodeArrayFile.Count > 0);

            if ((aBarcodes.Count > 0) || lBCFileAvailable)
            {
                Barcode1D.TBarcode1D oBC = new Barcode1D.TBarcode1D();
                nTmpBCIdx = 0;
                // With no explicit barcodes the loop walks the file barcodes themselves; otherwise
                // nBCIdx stays -1 until a placeholder has used a template.
                if (aBarcodes.Count == 0 && lBCFileAvailable)                
                    nBCIdx = 0;
                else
                    nBCIdx = -1;

                for (i = 0; ; i++)
                {
                    // After the explicit list, the last placeholder (nBCIdx) is repeated while
                    // templates remain. For example, a single placeholder with text 123 and three
                    // templates prints 123 three times, once at each template position, and the
                    // loop stops at i = 3.
                    if (i < aBarcodes.Count)
                        barcode = aBarcodes[i];
                    else if ((nBCIdx > -1) && (nTmpBCIdx < ((TTEDFile)(FTEDFiles[nMH])).aBarcodeArrayFile.Count))
                    {
                        if (aBarcodes.Count == 0)
                        {
                            if (i < ((TTEDFile)(FTEDFiles[nMH])).aBarcodeArrayFile.Count)
                                barcode = ((TTEDFile)(FTEDFiles[nMH])).aBarcodeArrayFile[i];
                            else
                                break;
                        }
                        else
                            barcode = aBarcodes[nBCIdx];
                    }

                    else
                        break;

                    nXPos = barcode.nXPos;
                    nYPos = barcode.nYPos;
                    nHeight = barcode.nHeight;
                    nWidth = barcode.nWidth;
                    nRotation = barcode.nRotation;
                    sBarcode = barcode.sBarcode;
                    oUnit = barcode.oUnit;
                    nFlags = barcode.nFlags;
                    if ((nXPos == -1) && (nYPos == -1) && (nHeight == -1))
                    {
                        // Templates are used strictly in order through nTmpBCIdx, whichever
                        // placeholder asks for them.
                        if (((nMH != -1) && (((TTEDFile)(FTEDFiles[nMH])).aBarcodeArrayFile != null)) && (((TTEDFile)FTEDFiles[nMH]).aBarcodeArrayFile.Count > nTmpBCIdx))
                        {
                            fileBarcode = ((TTEDFile)(FTEDFiles[nMH])).aBarcodeArrayFile[nTmpBCIdx];
                            nTmpBCIdx++;
                            if (i < aBarcodes.Count)
                                nBCIdx = i;
                            // Template values in this unit are converted from mask pixels to
                            // millimetres: X = 300 at nMaskDPI = 300 becomes 300 / 300 * 25.4 =
                            // 25.4 mm.
                            if (fileBarcode.oUnit == 0)    // torvozopixel
                            {
                                nXPos = fileBarcode.nXPos / nMaskDPI * 25.4;
                                nYPos = fileBarcode.nYPos / nMaskDPI * 25.4;
                                nHeight = fileBarcode.nHeight / nMaskDPI * 25.4;
                                nWidth = fileBarcode.nWidth / nMaskDPI * 25.4;
                                nRotation = (int)fileBarcode.nRotation;
                                oUnit = SkiMasks.TUnit.Millimiter;
                            }
                            else
                            {
                                nXPos = fileBarcode.nXPos;
                                nYPos = fileBarcode.nYPos;
                                nHeight = fileBarcode.nHeight;
                                nWidth = fileBarcode.nWidth;
                                nRotation = (int)fileBarcode.nRotation;
                                oUnit = fileBarcode.oUnit;
                            }
                            nFlags = fileBarcode.nFlags;
                        }
                        else
                        {
                            // When the templates are used up, or none exist, the default
                            // main-barcode position is used in millimetres, shifted by the printer
                            // offsets only on a CoderLightDevice.
                            BarcodePosition posBC = BarcodePositionHelper.CreateMainBarcodeDefaultPosition();
                            nXPos = posBC.X;
                            nYPos = posBC.Y;
                            nHeight = posBC.Height;
                            nWidth = posBC.Width;
                            nRotation = (int)posBC.PrintDirection;
                            oUnit = SkiMasks.TUnit.Millimiter;
                            nFlags = 0;
                            if (((TDevice)FDevices[nH]).oDevice is TorvoZo.Oss.Devices.CoderLightDevice)
                            {
                                nXPos += printCaps.HorizontalOffset;
                                nYPos += printCaps.VerticalOffset;
                            }
                        }
                    }
                    // Millimetre values become printer pixels through MM2Pixel, with the
                    // horizontal resolution used for the vertical values as well. A width of 0
                    // becomes a field 200 pixels wide in either unit.
                    if (oUnit == SkiMasks.TUnit.Millimiter){
                        nXPosTmp = SkiMasks.__Global.MM2Pixel(printCaps.HorizontalResolution, nXPos);
                        nYPosTmp = SkiMasks.__Global.MM2Pixel(printCaps.HorizontalResolution, nYPos);
                        nHeightTmp = SkiMasks.__Global.MM2Pixel(printCaps.HorizontalResolution, nHeight);
                        if (nWidth == 0)
                            nWidthTmp = 200;
                        else
                            nWidthTmp = SkiMasks.__Global.MM2Pixel(printCaps.HorizontalResolution, nWidth);
                    }
                    else {
                        // Pixel values are rounded by Convert.ToInt32, with halves going to the
                        // even neighbour.
                        nXPosTmp = System.Convert.ToInt32(nXPos);
                        nYPosTmp = System.Convert.ToInt32(nYPos);
                        nHeightTmp = System.Convert.ToInt32(nHeight);
                        if (nWidth == 0)
                            nWidthTmp = 200;
                        else
                            nWidthTmp = System.Convert.ToInt32(nWidth);
                    }                            

                    // Bitmaps are drawn for every device that is not a WindowsPrinterDevice, and
                    // for QR codes (flag 0x80) on any device; only 1D barcodes on a Windows
                    // printer are passed on unrendered.
                    if ((!(((TDevice)(FDevices[nH])).oDevice is WindowsPrinterDevice)) || ((nFlags & 0x80) == 0x80))
                    {
                        Bitmap tmpImage;
                        int nCurrWidth, nCurrHeight;

                        if ((nFlags & 0x80) == 0x80)
                        {
                            // The 1 by 1 size asks for the smallest bitmap the writer makes; the
                            // enlargement below sets the final size.
                            tmpImage = new ZXing.BarcodeWriter {                               
                                Format = ZXing.BarcodeFormat.QR_CODE, 
                                Options = new ZXing.QrCode.QrCodeEncodingOptions { 
                                    DisableECI = false, 
                                    CharacterSet = "ISO-8859-1",
                                    ErrorCorrection = ZXing.QrCode.Internal.ErrorCorrectionLevel.M,
                                    Width = 1,
                                    Height = 1
                                }
                            }.Write(sBarcode);

                            // The factor aims at modules of about 0.5 mm: nDPI 200 gives 200 /
                            // 25.4 * 0.5 = 3.94, rounded to 4 pixels per module, and nDPI 300
                            // gives 5.91, rounded to 6.
                            var iFactor = Convert.ToInt32(Math.Round((double)(nDPI) / 25.4 * (double)(0.5), MidpointRounding.AwayFromZero));
                            tmpImage = ResizeImage(tmpImage, tmpImage.Width * iFactor, tmpImage.Height * iFactor);
                            nCurrWidth = tmpImage.Width;
                            nCurrHeight = tmpImage.Height;
                        }
                        else
                        {
                            // Narrow bars are 10 mils with a wide-to-narrow ratio of 2.33. The
                            // height goes back from pixels to millimetres through nDPI, so it
                            // equals the mask height only when nDPI matches the printer's
                            // horizontal resolution.
                            oBC.DPI = System.Convert.ToInt32(printCaps.HorizontalResolution);
                            oBC.Ratio = 2.33333333333;
                            oBC.Mils = 10;
                            oBC.HeightMM = nHeightTmp / nDPI * 25.4;
                            oBC.Text = sBarcode;
                            oBC.BearerBar = true;
                            tmpImage = oBC.GetBitmap();
                            nCurrWidth = oBC.Width;
                            nCurrHeight = oBC.Height;
                        }

                        // Rotation uses the value in effect, which may come from a template
                        // barcode, and rotation 1 leaves the image as it is.
                        if (nRotation == 2)
                            tmpImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        else if (nRotation == 3)
                            tmpImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        else if (nRotation == 0)
                            tmpImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        // Width and height are those of the turned image from here on.
                        nCurrWidth = tmpImage.Width;
                        nCurrHeight = tmpImage.Height;

                        // For rotations 2 and 0 the barcode's length runs vertically, so the
                        // turned image's height is centred in the field width along Y. Width 200
                        // and height 150 give nTop = Y + 25; a difference of 51 gives 25.5, which
                        // rounds up to 26.
                        if ((nRotation == 2) || (nRotation == 0))
                        {
                            nLeft = (int)nXPosTmp;
                            if (nCurrHeight < nWidthTmp)
                            // wenn der Barcode schmäler ist als die gesamte Breite, dann auf der y-Achse mit berücksichtigen
                                nTop = (int)(nYPosTmp + Convert.ToInt32(Math.Round((double)(nWidthTmp - nCurrHeight) / 2, MidpointRounding.AwayFromZero)));
                            else
                                nTop = (int)nYPosTmp;
                        }
                        else
                        {
                            nTop = (int)nYPosTmp;
                            if (nCurrWidth < nWidthTmp)
                            // wenn der Barcode schmäler ist als die gesamte Breite, dann auf der x-Achse mit berücksichtigen
                                nLeft = (int)(nXPosTmp + Convert.ToInt32(Math.Round((double)(nWidthTmp - nCurrWidth) / 2, MidpointRounding.AwayFromZero)));
                            else
                                nLeft = (int)nXPosTmp;
                        }
                        // The target rectangle has the image's own size, so the barcode is placed
                        // without scaling; only its position comes from the mask.
                        Rectangle targetRect = new Rectangle(nLeft, nTop, nCurrWidth, nCurrHeight);
                        using (var imgGraphics = Graphics.FromImage(imprint)) {
                            imgGraphics.DrawImage(tmpImage, targetRect);
                            tmpImage.Dispose();
                            tmpImage = null;

                            // The frame is drawn around the whole imprint after each barcode, so
                            // it stays on top of everything drawn so far.
                            if (((TDevice)(FDevices[nH])).lDrawTicketFrame)
                            {
                                targetRect = new Rectangle(0, 0, imprint.Width - 1, imprint.Height - 1);
                                imgGraphics.DrawRectangle(new Pen(Color.Black, 1), targetRect);
                            }
                        }
                        lImprintDrawn = true;
                    }
                    else {
                        // Printer offsets and ticket height fall back to fixed values when
                        // printCaps is null.
                        if (printCaps != null)
                        {
                            nOffsetX = printCaps.HorizontalOffset;
                            nOffsetY = printCaps.VerticalOffset;
                            nTicketHeight = printCaps.Height;
                        }
                        else
                        {
                            nOffsetX = -0.2;
                            nOffsetY = 0;
                            nTicketHeight = 1024;
                        }
                        // The copy carries the values in effect, including those taken from a
                        // template or default, still in millimetres or pixels as stated by oUnit
                        // rather than the converted pixel values.
                        fileBarcode = new SkiMasks.TBarcode();
                        fileBarcode.nXPos = nXPos;
                        fileBarcode.nYPos = nYPos;
                        fileBarcode.nWidth = nWidth;
                        fileBarcode.nHeight = nHeight;
                        fileBarcode.nRotation = nRotation;
                        fileBarcode.sBarcode = sBarcode;
                        fileBarcode.oUnit = oUnit;
                        fileBarcode.nFlags = nFlags;
                        // The as-cast yields null when the device is not an ITicketProducer, and
                        // that null is passed on as it is.
                        var printer = ((TDevice)(FDevices[nH])).oDevice as ITicketProducer;
                        AddDataCarrierBarcode(nH, printer, fileBarcode, nDPI, nOffsetX, nOffsetY, nTicketHeight);
                    }
                }
                // The whole imprint is rotated once, after all barcodes have been drawn.
                if (lImprintDrawn)
                {
                    // Only 90, 180 and 270 turn the imprint; any other nPrintRotation leaves it
                    // unrotated.
                    if (((TDevice)(FDevices[nH])).nPrintRotation == 90)
                        imprint.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    else if (((TDevice)(FDevices[nH])).nPrintRotation == 180)
                        imprint.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    else if (((TDevice)(FDevices[nH])).nPrintRotation == 270)
                        imprint.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }
            }
        }

        /// <summary>
        /// Appends a device entry and gives it one more than the largest handle found in devices,
        /// tracks and TED files together, so a number is never shared between the three lists. For
        /// example, devices 0 and 2 and track 5 give 6, and empty lists give 0. The new entry
        /// starts with no track (-1) and application and company ids of 0.
        /// </summary>
        public int GetCommHandle()
        {
        int i, nIdx, nRetVal;
        int nMaxHandle;

            TDevice oDev = new TDevice();
            oDev.nHandle = -1;

            if (FDevices == null)
                FDevices = new ArrayList();

            // The entry is added with handle -1 before the scan, so it cannot raise the maximum.
            nIdx = FDevices.Add(oDev);

            nMaxHandle = -1;
            if (FDevices != null)
            {
                for (i = 0; i <= FDevices.Count - 1; i++)
                {
                    if (((TDevice)(FDevices[i])).nHandle > nMaxHandle)
                        nMaxHandle = ((TDevice)(FDevices[i])).nHandle;
                }
            }
            if (FTracks != null)
            {
                for (i = 0; i <= FTracks.Count - 1; i++)
                {
                    if (((TDataCarrier)(FTracks[i])).nHandle > nMaxHandle)
                        nMaxHandle = ((TDataCarrier)(FTracks[i])).nHandle;
                }
            }
            if (FTEDFiles != null)
            {
                for (i = 0; i <= FTEDFiles.Count - 1; i++)
                {
                    if (((TTEDFile)(FTEDFiles[i])).nHandle > nMaxHandle)
                        nMaxHandle = ((TTEDFile)(FTEDFiles[i])).nHandle;
                }
            }
            nRetVal = nMaxHandle + 1;

            if (FDebug)
                __Global.WriteLog("GetCommHandle=" + nRetVal);

            ((TDevice)(FDevices[nIdx])).nHandle = nRetVal;
            ((TDevice)(FDevices[nIdx])).nTrackHandle = -1;
            ((TDevice)(FDevices[nIdx])).nApplID = 0;
            ((TDevice)(FDevices[nIdx])).nCompID = 0;

            return nRetVal;
        }

        /// <summary>
        /// Uses the same numbering as GetCommHandle across all three lists. It stores the
        /// application id and mask number, leaves the track unbound to a device (nCommHandle -1)
        /// with nTrackIdx -1, and starts variable bits at 0. GetVarProperty calls it with -1, -1
        /// for a device's implicit track.
        /// </summary>
        public int GetTrackHandle(int nApplicationId, int nMaskNo)
        {
        int i, nIdx, nRetVal;
        int nMaxHandle;

            TDataCarrier oTrack = new TDataCarrier();
            oTrack.nHandle = -1;

            if (FTracks == null)
                FTracks = new ArrayList();

            nIdx = FTracks.Add(oTrack);

            nMaxHandle = -1;
            if (FDevices != null)
            {
                for (i = 0; i <= FDevices.Count - 1; i++)
                {
                    if (((TDevice)(FDevices[i])).nHandle > nMaxHandle)
                        nMaxHandle = ((TDevice)(FDevices[i])).nHandle;
                }
            }
            if (FTracks != null)
            {
                for (i = 0; i <= FTracks.Count - 1; i++)
                {
                    if (((TDataCarrier)(FTracks[i])).nHandle > nMaxHandle)
                        nMaxHandle = ((TDataCarrier)(FTracks[i])).nHandle;
                }
            }
            if (FTEDFiles != null)
            {
                for (i = 0; i <= FTEDFiles.Count - 1; i++)
                {
                    if (((TTEDFile)(FTEDFiles[i])).nHandle > nMaxHandle)
                        nMaxHandle = ((TTEDFile)(FTEDFiles[i])).nHandle;
                }
            }
            nRetVal = nMaxHandle + 1;

            if (FDebug)
                __Global.WriteLog(string.Format("GetTrackHandle({0},{1})={2}", nApplicationId, nMaskNo, nRetVal));

            ((TDataCarrier)(FTracks[nIdx])).nHandle = nRetVal;
            ((TDataCarrier)(FTracks[nIdx])).nApplicationId = nApplicationId;
            ((TDataCarrier)(FTracks[nIdx])).nMaskNo = nMaskNo;
            ((TDataCarrier)(FTracks[nIdx])).nTrackIdx = -1;
            ((TDataCarrier)(FTracks[nIdx])).nCommHandle = -1;
            ((TDataCarrier)(FTracks[nIdx])).nVarBitBegin = 0;

            return nRetVal;
        }

        /// <summary>
        /// Searches TED files, then tracks, then devices, and closes the first entry carrying the
        /// number; since handles are unique across the lists, at most one matches. The result is 0
        /// on success, -1 for an unknown handle or a failed TED removal, or the code from
        /// ErrorHandling when the device reported an error while closing; the device is still
        /// removed in that case.
        /// </summary>
        public int CloseHandle(int nHandle)
        {
            int i, j;
            int nIdx, nResult;
            nIdx = -1;
            nResult = 0;

            if (FTEDFiles != null)
            {
                for (i = 0; i <= FTEDFiles.Count - 1; i++)
                {
                    if (((TTEDFile)(FTEDFiles[i])).nHandle == nHandle)
                    {
                        nIdx = i;
                        break;
                    }
                }
            }
            if (nIdx == -1)
            {
                if (FTracks != null)
                {
                    for (i = 0; i <= FTracks.Count - 1; i++)
                    {
                        if (((TDataCarrier)(FTracks[i])).nHandle == nHandle)
                        {
                            nIdx = i;
                            if (FDevices != null)
                            {
                                for (j = 0; j <= FDevices.Count - 1; j++)
                                {
                                    // Devices pointing at the closed track lose the link, so
                                    // GetVarProperty creates a fresh track for them on its next
                                    // call.
                                    if (((TDevice)(FDevices[j])).nTrackHandle == nHandle)
                                        ((TDevice)(FDevices[j])).nTrackHandle = -1;
                                }
                            }
                            break;
                        }
                    }
                }
                if (nIdx == -1)
                {
                    if (FDevices != null)
                    {
                        for (i = 0; i <= FDevices.Count - 1; i++)
                        {
                            if (((TDevice)(FDevices[i])).nHandle == nHandle)
                            {
                                try
                                {
                                    // A device object is shut down, detached from
                                    // Device_StateChanged and disposed; an entry without one but
                                    // with a base device is only disconnected.
                                    if (((TDevice)(FDevices[i])).oDevice != null)
                                    {
                                        ((TDevice)(FDevices[i])).oDevice.Shutdown();
                                        ((TDevice)(FDevices[i])).oDevice.StateChanged -= Device_StateChanged;
                                        ((TDevice)(FDevices[i])).oDevice.Dispose();
                                    }
                                    else if (((TDevice)(FDevices[i])).oBaseDevice != null)
                                        ((TDevice)(FDevices[i])).oBaseDevice.Disconnect();
                                }
                                catch (OposDeviceException ex)
                                {
                                    nResult = ErrorHandling(ex, "CloseHandle");
                                }
                                catch (Bll4DeviceException ex)
                                {
                                    nResult = ErrorHandling(ex, "CloseHandle");
                                }
                                catch (DeviceException ex)
                                {
                                    nResult = ErrorHandling(ex, "CloseHandle");
                                }
                                nIdx = i;
                                if (FTracks != null)
                                {
                                    for (j = 0; j <= FTracks.Count - 1; j++)
                                    {
                                        // Tracks bound to this device become unbound instead of
                                        // being closed with it.
                                        if (((TDataCarrier)(FTracks[j])).nCommHandle == nHandle)
                                            ((TDataCarrier)(FTracks[j])).nCommHandle = -1;
                                    }
                                }
                                if (((TDevice)(FDevices[i])).oBitmap != null)
                                {
                                    ((TDevice)(FDevices[i])).oBitmap.Dispose();
                                    ((TDevice)(FDevices[i])).oBitmap = null;
                                }
                                break;
                            }
                        }
                    }
                    if (nIdx != -1)
                        FDevices.RemoveAt(nIdx);
                    // Once no device is left, the FVirtSki DLLs are closed and the object dropped;
                    // this also happens when FDevices was already empty and no device matched.
                    if ((FDevices != null) && (FDevices.Count == 0))
                    {
                        if (FVirtSki != null)
                        {
                            FVirtSki.CloseDLLs();
                            FVirtSki = null;
                        }
                    }
                }
                else
                    FTracks.RemoveAt(nIdx);
            }
            else
            {
                // TED-File
                try
                {
                    // Ticket variables of the TED file are removed first; if that throws, the
                    // entry stays in FTEDFiles and -1 is returned.
                    RemoveTicketVars(((TTEDFile)(FTEDFiles[nIdx])).nHandle, false);
                    FTEDFiles.RemoveAt(nIdx);
                }
                catch (Exception ex1)
                {
                    nResult = -1;
                }
            }

            // Any handle not found in the three lists yields -1, overriding the initial 0.
            if (nIdx == -1)
                nResult = -1;
            if (FDebug)
                __Global.WriteLog(string.Format("CloseHandle({0})={1}", nHandle, nResult));

            return nResult;
        }
    }
}
