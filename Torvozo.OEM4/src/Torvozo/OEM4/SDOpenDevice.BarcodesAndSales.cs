/*
 * Places ticket barcodes and records ticket sales for the devices held in FDevices. WriteBarcode
 * finds barcode placeholders in a device's mask and converts their raster values to millimetres.
 * It then either writes a barcode layer straight to a ticket producer or stores TBarcode entries
 * in the device's aBarcodeArray. DrawBarcodesOnBitmap renders such a list onto a bitmap, and
 * AddDataCarrierBarcode turns one stored entry into a producer layer. WriteBarcode also raises
 * FVSProd.contains_barcode, which WriteSell reads to decide whether the barcode text goes into the
 * sale record, so the barcode step has to run before the sale is written. WriteSell takes the next
 * per-device transaction number from the binary counter file kept by GetIncTRNR, builds a
 * fixed-layout record, checksums its marshalled bytes and appends them to a second file in the log
 * path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Decl;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.DataCarriers;

namespace Torvozo.OEM4
{
    public partial class SDOpenDevice : ISDOpenDevice
    {
        #region Private methods

        /// <summary>
        /// The path is chosen by which of oProd and oPrint is non-null. With a producer, each
        /// barcode becomes a DataCarrier that is written at once; with only a printer, each becomes
        /// a TBarcode entry for later preview or printing. When both are given the producer path
        /// wins and the list stays empty. Every mask line holding the placeholder tag yields its
        /// own barcode; if none does and the device's lBarcodeMask is set, one barcode is placed
        /// from fixed constants instead. With neither argument set nothing is written, though the
        /// contains_barcode flag is still raised when a tag or the fallback applies.
        /// </summary>
        private void WriteBarcode(int nH, int nMH, ITicketProducer oProd, ITicketPrinter oPrint, string sBarcode, double nDPI, double nDPIMask, ref PrintMask oMask)
        {
            // nCount is the number of mask lines for this device's mask number and type; the loop
            // below reads indices 0 to nCount - 1, and a count of zero goes straight to the
            // fallback check.
            int nCount = FVirtSki.GetCountMaskLines((int)((TDevice)FDevices[nH]).nMaNr, ((TDevice)FDevices[nH]).nTpTp);
            BarcodeDirection nBCDir = new BarcodeDirection();
            nBCDir = 0;
            bool lFound = false;
            DataCarrier oDataCarrier = null;

            if (oPrint != null)
            {
                // The list is created on first use and emptied on each call that has a printer, so
                // entries from an earlier ticket never carry into this one; without a printer the
                // list is left as it was.
                if (((TDevice)FDevices[nH]).aBarcodeArray == null)
                {
                    ((TDevice)FDevices[nH]).aBarcodeArray = new List<SkiMasks.TBarcode>();
                }

                ((TDevice)FDevices[nH]).aBarcodeArray.Clear();
            }

            // first we search the barcode area in the vssmklib2.dll mask area definition
            for (int i = 0; i <= nCount - 1; i++)
            {
                Zennenix.VirtSki.TKZZ oCodeLine = null;
                Zennenix.VirtSki.TKMZ oTextLine = null;
                Zennenix.VirtSki.TKDF oInsLine = null;
                Zennenix.VirtSki.TKZI oLineInput = null;
                // GetMaskLine fills the four out objects for line i; only the code line's geometry
                // and the text line's text are used below, and a false return skips the line.
                if (FVirtSki.GetMaskLine((int)((TDevice)FDevices[nH]).nMaNr, i, ((TDevice)FDevices[nH]).nTpTp, ref oCodeLine, ref oTextLine, ref oInsLine, ref oLineInput))
                {
                    // Any occurrence of the tag anywhere in ktxt counts, even with other text
                    // around it.
                    if (oTextLine.ktxt.Contains("~0077~"))
                    {
                        // we found TAGS ~0077~ in this line - its the barcode placeholder
                        lFound = true;
                        // Shared flag read later by WriteSell; it is set here but never cleared in
                        // this method, so once raised it stays raised until other code resets it.
                        FVSProd.contains_barcode = true;

                        if (oProd != null)
                        {
                            // A fresh DataCarrier per matching line, so two tag lines produce two
                            // separate carriers and two WriteDataCarrier calls.
                            oDataCarrier = new DataCarrier(new BarcodeTicketIdentification(sBarcode));
                            oDataCarrier.ReadPosition = DataCarrierReadWritePosition.UpsideDown180;
                        }

                        // Mask values are in dots at nDPIMask, and 25.4 mm per inch turns them
                        // into millimetres: a height of 120 dots at 300 dpi gives 120 * 25.4 / 300
                        // = 10.16 mm.
                        double nBCHeight = oCodeLine.hght * 25.4 / nDPIMask;
                        double nBCWidth = oCodeLine.widt * 25.4 / nDPIMask;

                        // Maps the mask rotation value to a direction: 1800 to Rotate180, 900 to
                        // Rotate270, 3600 to Rotate90; any other value, including 0, means
                        // Rotate0.
                        if (oCodeLine.rota == 1800)
                        {
                            nBCDir = BarcodeDirection.Rotate180;
                        }
                        else if (oCodeLine.rota == 900)
                        {
                            nBCDir = BarcodeDirection.Rotate270;
                        }
                        else if (oCodeLine.rota == 3600)
                        {
                            nBCDir = BarcodeDirection.Rotate90;
                        }
                        else
                        {
                            nBCDir = BarcodeDirection.Rotate0;
                        }

                        double nPosX = oCodeLine.xpos * 25.4 / nDPIMask;
                        // The Y value gets a fixed 2.7 added before it is flipped against the mask
                        // height below.
                        double nPosY = oCodeLine.ypos * 25.4 / nDPIMask + 1.7 + 1.0;
                        // we have converted the raster values from vssmklib to SDLAYER.dll client raster
                        // now we have to invert the height from top to bottom
                        nPosY = ((TDevice)FDevices[nH]).oPrintMask.Height - nPosY;

                        // On the producer path only Rotate0 moves the anchor by the barcode height
                        // and only Rotate180 mirrors X; Rotate90 and Rotate270 keep the flipped
                        // point. The preview path subtracts the height for every direction.
                        if (oProd != null)
                        {
                            if (nBCDir == BarcodeDirection.Rotate0)
                            {
                                nPosY -= nBCHeight;
                            }
                            else if (nBCDir == BarcodeDirection.Rotate180)
                            {
                                // Mirrors X about 54.18667, so an X of 10 becomes 44.18667.
                                nPosX = 54.18667 - nPosX;
                            }
                        }
                        else
                        {
                            nPosY -= nBCHeight;
                        }

                        // see chapeter 5: Alignment of text block
                        // The raster value specifications for DIN-A6 and ST530 must be determined 
                        // from the lower/front side of the text/characters (see ST530 II UK). 
                        // The three TAGS have different alignment options:
                        // ~0058~ and ~0099~ justification to left ~0077~: justification to the right. 
                        StringAlignment sa = StringAlignment.Near;
                        // Only the low two bits of optn pick the alignment; the value 3 matches no
                        // branch and keeps the Near default.
                        if ((oCodeLine.optn & 3) == 0)                       // text will be left justified
                        {
                            sa = StringAlignment.Near;
                        }
                        else if ((oCodeLine.optn & 3) == 1)                  // text will be right justified
                        {
                            sa = StringAlignment.Far;
                        }
                        else if ((oCodeLine.optn & 3) == 2)                  // text will be centered
                        {
                            sa = StringAlignment.Center;
                        }

                        if (oProd != null)
                        {
                            // The producer's offsets come off last, after the mirroring and height
                            // shifts, so they are applied the same way for every direction.
                            nPosX -= oProd.TicketPrinterCapabilities.HorizontalOffset;
                            nPosY -= oProd.TicketPrinterCapabilities.VerticalOffset;
                            // place barcode on device ticket
                            BarcodePosition oBCPos = new BarcodePosition((float)nPosX, (float)nPosY, (float)nBCWidth, (float)nBCHeight, nBCDir, sa);
                            // The barcode text becomes a layer on the carrier and the carrier is
                            // sent to the producer straight away; nothing is added to
                            // aBarcodeArray on this path.
                            oDataCarrier.CreateBarcodeLayer(sBarcode, oBCPos);
                            oProd.WriteDataCarrier(oDataCarrier);
                        }
                        else if (oPrint != null)
                        {
                            // set barcode for preview and printing
                            SkiMasks.TBarcode oBCData = new SkiMasks.TBarcode();

                            // Preview entries keep the millimetre values computed above, after the
                            // flip and height shift but without any printer offsets.
                            oBCData.nWidth = nBCWidth;
                            oBCData.nXPos = nPosX;
                            oBCData.nYPos = nPosY;
                            // The stored rotation is the enum's integer value;
                            // DrawBarcodesOnBitmap and AddDataCarrierBarcode read it back as a
                            // plain code.
                            oBCData.nRotation = (int)nBCDir;
                            oBCData.nHeight = nBCHeight;

                            oBCData.sBarcode = sBarcode;
                            // The unit tag decides which conversion DrawBarcodesOnBitmap and
                            // AddDataCarrierBarcode apply to this entry.
                            oBCData.oUnit = SkiMasks.TUnit.Millimiter;

                            ((TDevice)FDevices[nH]).aBarcodeArray.Add(oBCData);
                        }
                    }
                }
            }

            // Fallback used only when no mask line had the tag and the device is flagged with
            // lBarcodeMask; it places one barcode from fixed constants instead of mask geometry.
            if (!lFound && ((TDevice)FDevices[nH]).lBarcodeMask)
            {
                // we found no TAGS in this line
                FVSProd.contains_barcode = true;

                if (oProd != null)
                {
                    oDataCarrier = new DataCarrier(new BarcodeTicketIdentification(sBarcode));
                    oDataCarrier.ReadPosition = DataCarrierReadWritePosition.UpsideDown180;
                    // The fallback barcode is never rotated on the producer path.
                    nBCDir = BarcodeDirection.Rotate0;
                }

                // Centered alignment here, unlike the Near default of the tag path.
                StringAlignment sa = StringAlignment.Center;
                double nBCHeight;
                double nBCWidth;
                double nPosX;
                double nPosY;

                // Types 4 and 2 use the smaller set of constants. Each constant is divided by
                // nDPI; at 300 dpi this set gives a height of 7.62, a width of about 31.07, an X
                // of about 0.68 and a Y of about 18.71.
                if ((int)((TDevice)FDevices[nH]).nTpTp == 4 || (int)((TDevice)FDevices[nH]).nTpTp == 2)
                {
                    nBCHeight = 2286.0 / nDPI;
                    nBCWidth = 9321.8 / nDPI;
                    nPosX = 203.2 / nDPI;
                    nPosY = 5613.4 / nDPI;
                }
                else
                {
                    // At 300 dpi the larger set gives a height of 10.16, a width of 48.768, an X
                    // of about 2.71 and a Y of about 64.01.
                    nBCHeight = 3048.0 / nDPI;
                    nBCWidth = 14630.4 / nDPI;
                    nPosX = 812.8 / nDPI;
                    nPosY = 19202.399999999998 / nDPI;
                }

                if (oProd != null)
                {
                    // Unlike the tag path there is no flip against the mask height here; the
                    // constants are used as they are, less the producer offsets.
                    nPosX -= oProd.TicketPrinterCapabilities.HorizontalOffset;
                    nPosY -= oProd.TicketPrinterCapabilities.VerticalOffset;

                    BarcodePosition oBCPos = new BarcodePosition((float)nPosX, (float)nPosY, (float)nBCWidth, (float)nBCHeight, nBCDir, sa);
                    oDataCarrier.CreateBarcodeLayer(sBarcode, oBCPos);
                    oProd.WriteDataCarrier(oDataCarrier);
                }
                else if (oPrint != null)
                {
                    SkiMasks.TBarcode oBCData = new SkiMasks.TBarcode();

                    // Multiplying by nDPI / nDPIMask cancels the earlier division by nDPI, so each
                    // preview value is just the constant over nDPIMask. For the larger set at
                    // nDPIMask 200 the height is 3048 / 200 = 15.24 and the width 73.152.
                    oBCData.nWidth = nBCWidth * nDPI / nDPIMask;
                    oBCData.nXPos = nPosX * nDPI / nDPIMask;

                    // the default height of a line with 1,875 mm is not the same like the bitmap solution
                    oBCData.nYPos = nPosY * nDPI / nDPIMask;
                    // Set explicitly because nBCDir is only assigned on the producer path of the
                    // fallback.
                    oBCData.nRotation = (int)BarcodeDirection.Rotate0;
                    oBCData.nHeight = nBCHeight * nDPI / nDPIMask;

                    oBCData.sBarcode = sBarcode;
                    oBCData.oUnit = SkiMasks.TUnit.Millimiter;

                    ((TDevice)FDevices[nH]).aBarcodeArray.Add(oBCData);
                }

                // With lDrawFrames set, a black outline of the barcode box is added to the
                // caller's print mask. It uses nPosX and nPosY as they stand, so on the producer
                // path it already has the offsets taken off and on the preview path it is not
                // rescaled. Only the fallback adds this frame.
                if (__Global.lDrawFrames)
                {
                    PointF oPointF = new PointF((float)nPosX, (float)nPosY);
                    SizeF oSizeF = new SizeF((float)nBCWidth, (float)nBCHeight);
                    PrintMaskItemRectangle oPrintMaskItemRectangle = new PrintMaskItemRectangle(oPointF, oSizeF, 0f, Color.Black);
                    oMask.Add(oPrintMaskItemRectangle);
                }
            }
        }

        /// <summary>
        /// Renders the entries of aBarcodeArray onto oBitmap in place. Each is converted to pixels
        /// at nDPI, generated by the 1D barcode generator, rotated by its rotation code and drawn
        /// at its slot. An empty list leaves the bitmap untouched, the ticket frame included.
        /// </summary>
        private void DrawBarcodesOnBitmap(int nH, ref System.Drawing.Bitmap oBitmap, List<SkiMasks.TBarcode> aBarcodeArray, double nDPI, double nMaskDPI)
        {
            // One generator instance serves all entries; the properties set below are assigned
            // again on each pass.
            Barcode1D.TBarcode1D oBarcode = new Barcode1D.TBarcode1D();

            // Entries are drawn in list order, so a later barcode is painted over an earlier one
            // where they overlap.
            for (int nIndex = 0; nIndex <= aBarcodeArray.Count - 1; nIndex++)
            {
                SkiMasks.TBarcode oBarCodeInfo = aBarcodeArray[nIndex];

                int nX = 0;
                int nY = 0;
                int nHeight = 0;
                int nWidth = 0;

                // Entries with unit code 1 are converted with MM2Pixel; any other code is treated
                // as mask raster values and scaled by nDPI / nMaskDPI.
                if ((int)oBarCodeInfo.oUnit == 1)
                {
                    nX = SkiMasks.__Global.MM2Pixel((float)nDPI, oBarCodeInfo.nXPos);
                    nY = SkiMasks.__Global.MM2Pixel((float)nDPI, oBarCodeInfo.nYPos);
                    nHeight = SkiMasks.__Global.MM2Pixel((float)nDPI, oBarCodeInfo.nHeight);

                    if (oBarCodeInfo.nWidth == 0)
                    {
                        // A zero width falls back to a 200-pixel slot, which only affects the
                        // centering below, not the size of the generated barcode.
                        nWidth = 200;
                    }
                    else
                    {
                        nWidth = SkiMasks.__Global.MM2Pixel((float)nDPI, oBarCodeInfo.nWidth);
                    }
                }
                else
                {
                    // Rounds away from zero: an X of 150 at a mask of 200 dpi and output at 300
                    // dpi gives 150 / 200 * 300 = 225, and a result of 112.5 would become 113.
                    nX = Convert.ToInt32(Math.Round(oBarCodeInfo.nXPos / nMaskDPI * nDPI, MidpointRounding.AwayFromZero));
                    nY = Convert.ToInt32(Math.Round(oBarCodeInfo.nYPos / nMaskDPI * nDPI, MidpointRounding.AwayFromZero));
                    nWidth = Convert.ToInt32(Math.Round(oBarCodeInfo.nWidth / nMaskDPI * nDPI, MidpointRounding.AwayFromZero));
                    nHeight = Convert.ToInt32(Math.Round(oBarCodeInfo.nHeight / nMaskDPI * nDPI, MidpointRounding.AwayFromZero));
                }

                // Bar geometry is fixed at 10 mils and a ratio of 2.333, so the barcode width
                // follows from the text and not from nWidth; only the height comes from the entry.
                oBarcode.DPI = Convert.ToInt32(nDPI);
                oBarcode.Ratio = 2.33333333333;
                oBarcode.Mils = 10;
                // The height goes back to millimetres from the rounded pixel height: 118 pixels at
                // 300 dpi gives about 9.99 mm.
                oBarcode.HeightMM = nHeight / nDPI * 25.4;
                oBarcode.Text = oBarCodeInfo.sBarcode;
                oBarcode.BearerBar = true;

                Bitmap oBarCodeBitmap = oBarcode.GetBitmap();

                // Rotation codes: 2 turns the bitmap 90 degrees, 3 turns it 180, 0 turns it 270;
                // any other code leaves it unrotated.
                if (oBarCodeInfo.nRotation == 2)
                {
                    oBarCodeBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
                else if (oBarCodeInfo.nRotation == 3)
                {
                    oBarCodeBitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
                else if (oBarCodeInfo.nRotation == 0)
                {
                    oBarCodeBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }

                // calculate upper left corner of barcode
                int nUpperLeftX;
                int nUpperLeftY;

                // For codes 2 and 0 the barcode ends up vertical, so it is centred along Y using
                // the rotated bitmap's height. Otherwise it is centred along X. For example, with nWidth 200
                // and height 120, the offset is 40.
                if (oBarCodeInfo.nRotation == 2 || oBarCodeInfo.nRotation == 0)
                {
                    nUpperLeftX = nX;

                    // A rotated barcode taller than its slot is not shifted up; it starts at nY
                    // and runs past the slot.
                    if (oBarCodeBitmap.Height < nWidth)
                    {
                        nUpperLeftY = nY + Convert.ToInt32(Math.Round((double)(nWidth - oBarCodeBitmap.Height) / 2, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        nUpperLeftY = nY;
                    }
                }
                else
                {
                    nUpperLeftY = nY;

                    // This uses the generator's Width property rather than the bitmap's. With
                    // nWidth 200 and a Width of 150, X moves right by 25; a barcode wider than its
                    // slot starts at nX.
                    if (oBarcode.Width < nWidth)
                    {
                        nUpperLeftX = nX + Convert.ToInt32(Math.Round((double)(nWidth - oBarcode.Width) / 2, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        nUpperLeftX = nX;
                    }
                }

                // The rectangle takes the rotated bitmap's own size, so the image is drawn
                // unscaled at the computed corner.
                System.Drawing.Rectangle oBarcodeRect = new System.Drawing.Rectangle(nUpperLeftX, nUpperLeftY, oBarCodeBitmap.Width, oBarCodeBitmap.Height);
                // A Graphics object is created on the caller's bitmap for each entry.
                Graphics g = Graphics.FromImage(oBitmap);
                g.DrawImage(oBarCodeBitmap, oBarcodeRect);
                // The generated bitmap is released once drawn; only oBitmap keeps the result.
                oBarCodeBitmap.Dispose();
                oBarCodeBitmap = null;

                // The one-pixel border around the whole bitmap is drawn inside the loop, so it is
                // redrawn for each entry and never drawn for an empty list.
                if (((TDevice)FDevices[nH]).lDrawTicketFrame)
                {
                    oBarcodeRect = new System.Drawing.Rectangle(0, 0, oBitmap.Width - 1, oBitmap.Height - 1);
                    g.DrawRectangle(new Pen(Color.Black, 1), oBarcodeRect);
                }
            }
        }

        /// <summary>
        /// Converts one stored TBarcode entry into a barcode layer and writes it to oProd, which is
        /// dereferenced without a check. Pixel entries are turned into millimetres with Y flipped
        /// against nHeightPixel, and other entries are taken as millimetres. The barcode width is
        /// recomputed from the text length, and the passed horizontal and vertical offsets are
        /// subtracted last.
        /// </summary>
        private void AddDataCarrierBarcode(int nH,
            ITicketProducer oProd,
            SkiMasks.TBarcode oBarcode,
            double nDPI,
            double nHOffset,
            double nVOffset,
            double nHeightPixel)
        {
            // For Co460 and Cox70Tx devices, pixel entries have X and Y exchanged before
            // conversion; millimetre entries and other devices keep them as stored.
            if ((((TDevice)FDevices[nH]).oDevice is Co460Device || ((TDevice)FDevices[nH]).oDevice is Cox70TxDevice) && oBarcode.oUnit == SkiMasks.TUnit.Pixel)
            {
                double run = oBarcode.nXPos;
                oBarcode.nXPos = oBarcode.nYPos;
                oBarcode.nYPos = run;
            }

            DataCarrier oDataCarrier = new DataCarrier(new BarcodeTicketIdentification(oBarcode.sBarcode));
            oDataCarrier.ReadPosition = DataCarrierReadWritePosition.UpsideDown180;
            BarcodeDirection nBCDir = new BarcodeDirection();

            double nYPos;
            double nXPos;
            double nBCHeight;
            double nBCWidth;

            if (oBarcode.oUnit == SkiMasks.TUnit.Pixel)
            {
                // Example of the pixel path: with nHeightPixel 1000 and nYPos 400 at 300 dpi, Y
                // becomes (1000 - 400) * 25.4 / 300 = 50.8.
                nBCHeight = oBarcode.nHeight * 25.4 / nDPI;  // here we have invert the value for CoderLight
                nXPos = oBarcode.nXPos * 25.4 / nDPI;
                nYPos = (nHeightPixel - oBarcode.nYPos) * 25.4 / nDPI; // here we have invert the value for CoderLight
            }
            else
            {
                nBCHeight = oBarcode.nHeight;
                nXPos = oBarcode.nXPos;
                // Millimetre entries are used as stored, with the height added to Y before the
                // direction shifts below.
                nYPos = oBarcode.nYPos + oBarcode.nHeight;
            }

            // fine tuning of barcode width for CoderLight II (because of ShrinkTicketToPrintableAreas feature)
            double nModuleWidth = 0.254;

            // CoderLight devices use a ratio of 2.5 and all others 2.333333. Together with the
            // 0.254 module the helper computes the I2of5 width from the text length alone, so a
            // stored nWidth never sets the printed width.
            double nModuleRatio;            
            // for CoderLight II we decrease the ratio in order to optimize the resulting barcode width
            if (((TDevice)FDevices[nH]).oDevice is CoderLightDevice)
            {
                nModuleRatio = 2.5;
            }
            else
            {
                nModuleRatio = 2.333333;
            }
            
            nBCWidth = DataCarrierHelper.CalculateI2Of5BarcodeWidth(oBarcode.sBarcode.Length, (float)nModuleWidth, (float)nModuleRatio);

            // A stored width larger than the computed one centers the barcode in it: a stored 40
            // and a computed 30 move X right by 5. A zero stored width, or one no larger than the
            // computed width, leaves X alone.
            if (oBarcode.nWidth != 0 && nBCWidth < oBarcode.nWidth)
            {
                nXPos += ((oBarcode.nWidth - nBCWidth) / 2);
            }

            // Each direction moves the anchor by the box size. Code 0 is Rotate270, with the
            // height taken off X and the width added to Y; code 2 is Rotate90, with the opposite
            // shifts.
            if (oBarcode.nRotation == 0)
            {
                nBCDir = BarcodeDirection.Rotate270;
                nXPos -= nBCHeight;
                nYPos += nBCWidth;
            }
            else if (oBarcode.nRotation == 2)
            {
                nBCDir = BarcodeDirection.Rotate90;
                nXPos += nBCHeight;
                nYPos -= nBCWidth;
            }
            else if (oBarcode.nRotation == 3)
            {
                nBCDir = BarcodeDirection.Rotate180;
                // Code 3 mirrors X about 640 / 300 * 25.4, about 54.187, the same axis
                // WriteBarcode uses for Rotate180, and adds the height to Y.
                nXPos = Convert.ToDouble(640) / Convert.ToDouble(300) * 25.4 - nXPos;
                nYPos += nBCHeight;
            }
            else
            {
                // Any other rotation code is Rotate0, with the height taken off Y.
                nYPos -= nBCHeight;
                nBCDir = BarcodeDirection.Rotate0;
            }

            // The offsets come off after the direction shifts, so they are applied unchanged for
            // every rotation.
            nXPos -= nHOffset;
            nYPos -= nVOffset;

            // Alignment is always Near here, whatever alignment the entry came from.
            TorvoZo.Oss.DataCarriers.BarcodePosition oBCPos = new TorvoZo.Oss.DataCarriers.BarcodePosition((float)nXPos, (float)nYPos, (float)nBCWidth, (float)nBCHeight, nBCDir, StringAlignment.Near);
            oDataCarrier.CreateBarcodeLayer(oBarcode.sBarcode, oBCPos);
            oProd.WriteDataCarrier(oDataCarrier);
        }

        /// <summary>
        /// Fills the expiry date of track nTH from layer bytes; fewer than two bytes leave the
        /// track unchanged. Only year, month and day are kept, and the time of day of the decoded
        /// date is dropped.
        /// </summary>
        private void LayerToExpiryDate(int nTH, byte[] aImageData)
        {
            if (aImageData.Length >= 2)
            {
                // The track's application id is passed along with the bytes to select how they are
                // decoded.
                TorvoZo.Oss.Common.Date oDate = DataCarrierHelper.ExpiryDateFromLayerData(((TDataCarrier)FTracks[nTH]).nApplicationId, aImageData);
                DateTime dDate = oDate.DateTime;

                // The date object is created on first use and reused afterwards, so a later call
                // overwrites the same fields.
                if (((TDataCarrier)FTracks[nTH]).oExpiryDate == null)
                {
                    ((TDataCarrier)FTracks[nTH]).oExpiryDate = new TExpiryDate();
                }

                ((TDataCarrier)FTracks[nTH]).oExpiryDate.nYear = dDate.Year;
                ((TDataCarrier)FTracks[nTH]).oExpiryDate.nMonth = dDate.Month;
                ((TDataCarrier)FTracks[nTH]).oExpiryDate.nDay = dDate.Day;
            }
        }

        /// <summary>
        /// Looks up the stored counter for nDeviceID without changing it. The file is a run of
        /// 8-byte records, each a device id followed by a counter, read as uint32 values with
        /// BinaryReader. An unknown device reports 1. The method returns true whenever the file
        /// could be opened; a failure to open throws rather than returning false.
        /// </summary>
        private bool GetTRNR(uint nDeviceID, ref uint nCounter)
        {
            bool oReturn = false;
            __Global.CheckLogPath();
            string sCTRFile = __Global.sLogPath + "CDLLib32.ctr";

            // OpenOrCreate makes an empty file on first use, which then reads as no device found.
            using (FileStream oFS = new FileStream(sCTRFile, FileMode.OpenOrCreate))
            {
                BinaryReader oBR = new BinaryReader(oFS);

                uint nID;
                nCounter = 0;
                bool lFound = false;

                try
                {
                    // Reads record by record until the id matches; the end of the file stops the
                    // loop by throwing, and the catch treats any exception as that end.
                    while (true)
                    {
                        nID = oBR.ReadUInt32();
                        nCounter = oBR.ReadUInt32();

                        if (nID == nDeviceID)
                        {
                            lFound = true;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    // end of file reached
                }


                // For an unknown device the result is 1, the value GetIncTRNR would assign to it;
                // for a known device it is the stored value itself, not the next one.
                if (!lFound)
                {
                    nCounter = 1;
                }

                oBR.Close();
                oReturn = true;
            }

            return oReturn;
        }

        /// <summary>
        /// Same file and layout as GetTRNR, but advances the counter. A known device's counter is
        /// incremented and rewritten in place, an unknown device is appended with counter 1, and
        /// the new value is returned through nCounter.
        /// </summary>
        private bool GetIncTRNR(uint nDeviceID, ref uint nCounter)
        {
            bool oReturn = false;
            __Global.CheckLogPath();
            string sCTRFile = __Global.sLogPath + "CDLLib32.ctr";

            using (FileStream oFS = new FileStream(sCTRFile, FileMode.OpenOrCreate))
            {
                // The reader and the writer wrap the same stream and so share one position, which
                // is why a seek on the writer also moves where the reader reads.
                BinaryWriter oBW = new BinaryWriter(oFS);
                BinaryReader oBR = new BinaryReader(oFS);

                oBW.Seek(0, SeekOrigin.Begin);

                uint nID;
                nCounter = 0;
                bool lFound = false;

                try
                {
                    while (true)
                    {
                        nID = oBR.ReadUInt32();
                        nCounter = oBR.ReadUInt32();

                        if (nID == nDeviceID)
                        {
                            lFound = true;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    // end of file reached
                }

                if (lFound)
                {
                    nCounter += 1;
                    // After a match the position sits just past the counter, so stepping back 4
                    // bytes overwrites it. With records for ids A and B, matching B leaves the
                    // position at 16 and the new counter goes to bytes 12 to 15.
                    oBW.Seek(-4, SeekOrigin.Current);
                    oBW.Write(nCounter);
                }
                else
                {
                    nID = nDeviceID;
                    nCounter = 1;
                    // A new device goes at the end, so the file grows by 8 bytes per new device
                    // and no record is ever removed here.
                    oBW.Seek(0, SeekOrigin.End);
                    oBW.Write(nID);
                    oBW.Write(nCounter);
                }

                // Closing the writer also closes the shared stream.
                oBW.Close();
                oBR.Close();
                oReturn = true;
            }

            return oReturn;
        }

        /// <summary>
        /// Builds one sale record from the product, the device settings and the chip data, takes a
        /// fresh transaction number for the device, and appends the record with its checksum to the
        /// sale file. A failure while building the record is logged and answered with
        /// ErrorHandling's result. A failure while checksumming or writing is only logged, and the
        /// method then returns 0 as it does on success.
        /// </summary>
        private int WriteSell(int nType, int nChipID, string sTID, TVSProd oProd, TTorvoZo oTorvozo, UInt32 nFlag)
        {
            SDOpenDevice oOBJ = this;
            TSellRecord oSellRecord = new TSellRecord();
            uint nTransNrGR = 0;

            try
            {
                // The counter is stored before the rest of the record is built, so an exception
                // further down still leaves that transaction number used.
                if (oOBJ.GetIncTRNR((uint)oTorvozo.nGrNr, ref nTransNrGR))
                {
                    oSellRecord.trnr = nTransNrGR;
                }
                else
                {
                    oSellRecord.trnr = 0;
                }

                oSellRecord.ttyp = (uint)nType;

                oSellRecord.vers = 0x01000002;

                oSellRecord.appl = oTorvozo.nApID;
                oSellRecord.gsnr = oProd.gsnr;
                oSellRecord.grnr = (uint)oTorvozo.nGrNr;
                oSellRecord.kanr = (byte)oProd.kanr;
                oSellRecord.chid = (byte)nChipID;
                ulong nTIDVal = Convert.ToUInt64(sTID);
                // This swaps the two 32-bit halves of the numeric TID. For example,
                // 0x0000000100000002 is stored as 0x0000000200000001. A TID that is not a decimal
                // number fitting in ulong throws here, and that exception is caught below, where
                // the half-built record is dropped and an error code is returned.
                oSellRecord.kcnr = (nTIDVal >> 32 & 0xFFFFFFFF) | (nTIDVal << 32 & 0xFFFFFFFF00000000);

                // BLE chips take their running number from bclfnr, all other chips from lfnr.
                if (nChipID == (int)DeviceChipID.DCHID_BLE)
                {
                    oSellRecord.rsrn = oProd.bclfnr;
                }
                else
                {
                    oSellRecord.rsrn = oProd.lfnr;
                }

                // Seconds since the epoch set here, measured from local DateTime.Now, so the stamp
                // follows the machine's local clock rather than UTC; fractions of a second are
                // dropped by the cast.
                DateTime TimeStampStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
                TimeSpan TimeStamp = DateTime.Now - TimeStampStart;
                oSellRecord.ktja = (long)(uint)TimeStamp.TotalSeconds;
                oSellRecord.ktnr = (uint)oProd.ktnr;
                oSellRecord.kpnr = (uint)oProd.kpnr;
                oSellRecord.zszl = oProd.staffel;

                // For a sale, a depot product is flagged DEPOT. Otherwise the validity start built
                // from oTorvozo is compared by calendar day: TOMORROW for the next day, FUTURE for
                // any later day, and NONE for today or earlier.
                if (nType == (int)FunktionType.FT_SELL)
                {
                    if (oProd.depot == 1)
                    {
                        oSellRecord.flgb = Convert.ToByte((int)FlagB.FLG_DEPOT);
                    }
                    else
                    {
                        try
                        {
                            DateTime dValDate;
                            // Hour and minute only matter for whether the constructor accepts
                            // them; an out-of-range component throws, and the catch below falls
                            // back to NONE.
                            dValDate = new DateTime(oTorvozo.nYear, oTorvozo.nMonth, oTorvozo.nDay, oTorvozo.nHour, oTorvozo.nMinute, 0, 0);

                            if (dValDate.Date == DateTime.Today.AddDays(1))
                            {
                                oSellRecord.flgb = Convert.ToByte((int)FlagB.FLG_TOMORROW);
                            }
                            else if (dValDate.Date > DateTime.Today)
                            {
                                oSellRecord.flgb = Convert.ToByte((int)FlagB.FLG_FUTURE);
                            }
                            else
                            {
                                oSellRecord.flgb = Convert.ToByte((int)FlagB.FLG_NONE);
                            }
                        }
                        catch (Exception)
                        {
                            oSellRecord.flgb = Convert.ToByte((int)FlagB.FLG_NONE);
                        }
                    }
                }
                else
                {
                    // Other function types only tell depot from none.
                    if (oProd.depot == 1)
                    {
                        oSellRecord.flgb = Convert.ToByte((int)FlagB.FLG_DEPOT);
                    }
                    else
                    {
                        oSellRecord.flgb = Convert.ToByte((int)FlagB.FLG_NONE);
                    }
                }

                oSellRecord.gebg = oProd.beginn;
                oSellRecord.geen = oProd.ablauf;

                // All 64 barcode bytes start at zero, so positions past the end of a shorter
                // barcode, or all of them when none is copied, stay zero.
                oSellRecord.barc0 = 0;
                oSellRecord.barc1 = 0;
                oSellRecord.barc2 = 0;
                oSellRecord.barc3 = 0;
                oSellRecord.barc4 = 0;
                oSellRecord.barc5 = 0;
                oSellRecord.barc6 = 0;
                oSellRecord.barc7 = 0;
                oSellRecord.barc8 = 0;
                oSellRecord.barc9 = 0;
                oSellRecord.barc10 = 0;
                oSellRecord.barc11 = 0;
                oSellRecord.barc12 = 0;
                oSellRecord.barc13 = 0;
                oSellRecord.barc14 = 0;
                oSellRecord.barc15 = 0;
                oSellRecord.barc16 = 0;
                oSellRecord.barc17 = 0;
                oSellRecord.barc18 = 0;
                oSellRecord.barc19 = 0;
                oSellRecord.barc20 = 0;
                oSellRecord.barc21 = 0;
                oSellRecord.barc22 = 0;
                oSellRecord.barc23 = 0;
                oSellRecord.barc24 = 0;
                oSellRecord.barc25 = 0;
                oSellRecord.barc26 = 0;
                oSellRecord.barc27 = 0;
                oSellRecord.barc28 = 0;
                oSellRecord.barc29 = 0;
                oSellRecord.barc30 = 0;
                oSellRecord.barc31 = 0;
                oSellRecord.barc32 = 0;
                oSellRecord.barc33 = 0;
                oSellRecord.barc34 = 0;
                oSellRecord.barc35 = 0;
                oSellRecord.barc36 = 0;
                oSellRecord.barc37 = 0;
                oSellRecord.barc38 = 0;
                oSellRecord.barc39 = 0;
                oSellRecord.barc40 = 0;
                oSellRecord.barc41 = 0;
                oSellRecord.barc42 = 0;
                oSellRecord.barc43 = 0;
                oSellRecord.barc44 = 0;
                oSellRecord.barc45 = 0;
                oSellRecord.barc46 = 0;
                oSellRecord.barc47 = 0;
                oSellRecord.barc48 = 0;
                oSellRecord.barc49 = 0;
                oSellRecord.barc50 = 0;
                oSellRecord.barc51 = 0;
                oSellRecord.barc52 = 0;
                oSellRecord.barc53 = 0;
                oSellRecord.barc54 = 0;
                oSellRecord.barc55 = 0;
                oSellRecord.barc56 = 0;
                oSellRecord.barc57 = 0;
                oSellRecord.barc58 = 0;
                oSellRecord.barc59 = 0;
                oSellRecord.barc60 = 0;
                oSellRecord.barc61 = 0;
                oSellRecord.barc62 = 0;
                oSellRecord.barc63 = 0;

                // write barcode if one
                if (nType == (int)FunktionType.FT_SELL && FVSProd.contains_barcode == true)
                {
                    // write barcode
                    int nLen = oProd.barcode.Length;

                    // The barcode is copied one character per field, only for sales and only when
                    // the contains_barcode flag raised by WriteBarcode is set. That flag is read
                    // from the FVSProd field, while the text comes from the oProd argument. Each
                    // char is cast to a byte.
                    if (nLen >= 1)
                    {
                        oSellRecord.barc0 = (byte)(char)oProd.barcode[0];
                    }

                    if (nLen >= 2)
                    {
                        oSellRecord.barc1 = (byte)(char)oProd.barcode[1];
                    }

                    if (nLen >= 3)
                    {
                        oSellRecord.barc2 = (byte)(char)oProd.barcode[2];
                    }

                    if (nLen >= 4)
                    {
                        oSellRecord.barc3 = (byte)(char)oProd.barcode[3];
                    }

                    if (nLen >= 5)
                    {
                        oSellRecord.barc4 = (byte)(char)oProd.barcode[4];
                    }

                    if (nLen >= 6)
                    {
                        oSellRecord.barc5 = (byte)(char)oProd.barcode[5];
                    }

                    if (nLen >= 7)
                    {
                        oSellRecord.barc6 = (byte)(char)oProd.barcode[6];
                    }

                    if (nLen >= 8)
                    {
                        oSellRecord.barc7 = (byte)(char)oProd.barcode[7];
                    }

                    if (nLen >= 9)
                    {
                        oSellRecord.barc8 = (byte)(char)oProd.barcode[8];
                    }

                    if (nLen >= 10)
                    {
                        oSellRecord.barc9 = (byte)(char)oProd.barcode[9];
                    }

                    if (nLen >= 11)
                    {
                        oSellRecord.barc10 = (byte)(char)oProd.barcode[10];
                    }

                    if (nLen >= 12)
                    {
                        oSellRecord.barc11 = (byte)(char)oProd.barcode[11];
                    }

                    if (nLen >= 13)
                    {
                        oSellRecord.barc12 = (byte)(char)oProd.barcode[12];
                    }

                    if (nLen >= 14)
                    {
                        oSellRecord.barc13 = (byte)(char)oProd.barcode[13];
                    }

                    if (nLen >= 15)
                    {
                        oSellRecord.barc14 = (byte)(char)oProd.barcode[14];
                    }

                    if (nLen >= 16)
                    {
                        oSellRecord.barc15 = (byte)(char)oProd.barcode[15];
                    }

                    if (nLen >= 17)
                    {
                        oSellRecord.barc16 = (byte)(char)oProd.barcode[16];
                    }

                    if (nLen >= 18)
                    {
                        oSellRecord.barc17 = (byte)(char)oProd.barcode[17];
                    }

                    if (nLen >= 19)
                    {
                        oSellRecord.barc18 = (byte)(char)oProd.barcode[18];
                    }

                    if (nLen >= 20)
                    {
                        oSellRecord.barc19 = (byte)(char)oProd.barcode[19];
                    }

                    if (nLen >= 21)
                    {
                        oSellRecord.barc20 = (byte)(char)oProd.barcode[20];
                    }

                    if (nLen >= 22)
                    {
                        oSellRecord.barc21 = (byte)(char)oProd.barcode[21];
                    }

                    if (nLen >= 23)
                    {
                        oSellRecord.barc22 = (byte)(char)oProd.barcode[22];
                    }

                    if (nLen >= 24)
                    {
                        oSellRecord.barc23 = (byte)(char)oProd.barcode[23];
                    }

                    if (nLen >= 25)
                    {
                        oSellRecord.barc24 = (byte)(char)oProd.barcode[24];
                    }

                    if (nLen >= 26)
                    {
                        oSellRecord.barc25 = (byte)(char)oProd.barcode[25];
                    }

                    if (nLen >= 27)
                    {
                        oSellRecord.barc26 = (byte)(char)oProd.barcode[26];
                    }

                    if (nLen >= 28)
                    {
                        oSellRecord.barc27 = (byte)(char)oProd.barcode[27];
                    }

                    if (nLen >= 29)
                    {
                        oSellRecord.barc28 = (byte)(char)oProd.barcode[28];
                    }

                    if (nLen >= 30)
                    {
                        oSellRecord.barc29 = (byte)(char)oProd.barcode[29];
                    }

                    if (nLen >= 31)
                    {
                        oSellRecord.barc30 = (byte)(char)oProd.barcode[30];
                    }

                    if (nLen >= 32)
                    {
                        oSellRecord.barc31 = (byte)(char)oProd.barcode[31];
                    }

                    if (nLen >= 33)
                    {
                        oSellRecord.barc32 = (byte)(char)oProd.barcode[32];
                    }

                    if (nLen >= 34)
                    {
                        oSellRecord.barc33 = (byte)(char)oProd.barcode[33];
                    }

                    if (nLen >= 35)
                    {
                        oSellRecord.barc34 = (byte)(char)oProd.barcode[34];
                    }

                    if (nLen >= 36)
                    {
                        oSellRecord.barc35 = (byte)(char)oProd.barcode[35];
                    }

                    if (nLen >= 37)
                    {
                        oSellRecord.barc36 = (byte)(char)oProd.barcode[36];
                    }

                    if (nLen >= 38)
                    {
                        oSellRecord.barc37 = (byte)(char)oProd.barcode[37];
                    }

                    if (nLen >= 39)
                    {
                        oSellRecord.barc38 = (byte)(char)oProd.barcode[38];
                    }

                    if (nLen >= 40)
                    {
                        oSellRecord.barc39 = (byte)(char)oProd.barcode[39];
                    }

                    if (nLen >= 41)
                    {
                        oSellRecord.barc40 = (byte)(char)oProd.barcode[40];
                    }

                    if (nLen >= 42)
                    {
                        oSellRecord.barc41 = (byte)(char)oProd.barcode[41];
                    }

                    if (nLen >= 43)
                    {
                        oSellRecord.barc42 = (byte)(char)oProd.barcode[42];
                    }

                    if (nLen >= 44)
                    {
                        oSellRecord.barc43 = (byte)(char)oProd.barcode[43];
                    }

                    if (nLen >= 45)
                    {
                        oSellRecord.barc44 = (byte)(char)oProd.barcode[44];
                    }

                    if (nLen >= 46)
                    {
                        oSellRecord.barc45 = (byte)(char)oProd.barcode[45];
                    }

                    if (nLen >= 47)
                    {
                        oSellRecord.barc46 = (byte)(char)oProd.barcode[46];
                    }

                    if (nLen >= 48)
                    {
                        oSellRecord.barc47 = (byte)(char)oProd.barcode[47];
                    }

                    if (nLen >= 49)
                    {
                        oSellRecord.barc48 = (byte)(char)oProd.barcode[48];
                    }

                    if (nLen >= 50)
                    {
                        oSellRecord.barc49 = (byte)(char)oProd.barcode[49];
                    }

                    if (nLen >= 51)
                    {
                        oSellRecord.barc50 = (byte)(char)oProd.barcode[50];
                    }

                    if (nLen >= 52)
                    {
                        oSellRecord.barc51 = (byte)(char)oProd.barcode[51];
                    }

                    if (nLen >= 53)
                    {
                        oSellRecord.barc52 = (byte)(char)oProd.barcode[52];
                    }

                    if (nLen >= 54)
                    {
                        oSellRecord.barc53 = (byte)(char)oProd.barcode[53];
                    }

                    if (nLen >= 55)
                    {
                        oSellRecord.barc54 = (byte)(char)oProd.barcode[54];
                    }

                    if (nLen >= 56)
                    {
                        oSellRecord.barc55 = (byte)(char)oProd.barcode[55];
                    }

                    if (nLen >= 57)
                    {
                        oSellRecord.barc56 = (byte)(char)oProd.barcode[56];
                    }

                    if (nLen >= 58)
                    {
                        oSellRecord.barc57 = (byte)(char)oProd.barcode[57];
                    }

                    if (nLen >= 59)
                    {
                        oSellRecord.barc58 = (byte)(char)oProd.barcode[58];
                    }

                    if (nLen >= 60)
                    {
                        oSellRecord.barc59 = (byte)(char)oProd.barcode[59];
                    }

                    if (nLen >= 61)
                    {
                        oSellRecord.barc60 = (byte)(char)oProd.barcode[60];
                    }

                    if (nLen >= 62)
                    {
                        oSellRecord.barc61 = (byte)(char)oProd.barcode[61];
                    }

                    if (nLen >= 63)
                    {
                        oSellRecord.barc62 = (byte)(char)oProd.barcode[62];
                    }

                    if (nLen >= 64)
                    {
                        // A barcode of 64 characters or more fills every field; anything beyond
                        // position 63 is not stored.
                        oSellRecord.barc63 = (byte)(char)oProd.barcode[63];
                    }

                }

                // A failure in this block is logged and returns an error code, so no half-built
                // record is checksummed or written.
                oSellRecord.flag = nFlag;

            }
            catch (Exception ex)
            {
                // The message goes to the log before ErrorHandling produces the returned code.
                __Global.WriteLog("WriteSell Exception: " + ex.Message);
                return this.ErrorHandling(ex, "WriteSell");
            }

            // calculate CRC over all but CRC and Bytesize
            try
            {
                Type type = oSellRecord.GetType();
                // Marshal.SizeOf gives the size of the unmanaged layout, which is the byte count
                // written to the file for every record.
                int nStructSize = Marshal.SizeOf(type);

                // copy the record into a byte array
                byte[] aData = new byte[nStructSize];
                // The record is copied to unmanaged memory and back into a byte array to get its
                // exact field layout; the buffer is freed right after the copy.
                IntPtr oPtr = Marshal.AllocHGlobal(nStructSize);
                Marshal.StructureToPtr(oSellRecord, oPtr, false);
                Marshal.Copy(oPtr, aData, 0, nStructSize);
                Marshal.FreeHGlobal(oPtr);

                // calculate and save CRC
                string sDatabaseData = "";
                for (int i = 0; i < aData.Length; i++)
                {
                    // Bytes at offsets 98 and 99 are left out of the checksum input. Every other
                    // byte becomes one char with the same code, 0 to 255, so a record of n bytes,
                    // n being at least 100, gives a string of n - 2 chars.
                    if (i != 98 && i != 99)
                    {
                        sDatabaseData += new string(((Convert.ToChar(aData[i]))), 1);
                    }
                }

                UInt16 nCRC = GetCRC(sDatabaseData);
                // chks is set only after the checksum is taken, and the record is marshalled a
                // second time so that the bytes written include it.
                oSellRecord.chks = nCRC;

                // update data array
                aData = new byte[nStructSize];
                oPtr = Marshal.AllocHGlobal(nStructSize);
                Marshal.StructureToPtr(oSellRecord, oPtr, false);
                Marshal.Copy(oPtr, aData, 0, nStructSize);
                Marshal.FreeHGlobal(oPtr);

                __Global.CheckLogPath();
                string sMSRFile = __Global.sLogPath + "CDLLib32.msr";

                FileStream oFS = null;
                BinaryWriter oBW = null;

                oFS = new FileStream(sMSRFile, FileMode.OpenOrCreate, FileAccess.Write);
                oBW = new BinaryWriter(oFS);
                // OpenOrCreate plus a seek to the end appends, so each successful call adds
                // exactly one record of nStructSize bytes.
                oBW.Seek(0, SeekOrigin.End);
                oBW.Write(aData);
                oBW.Close();
                oFS.Close();
                oFS.Dispose();
            }
            catch (Exception ex)
            {
                // A failure here is only logged, and the method still returns 0 below.
                __Global.WriteLog("WriteSell(2) Exception: " + ex.Message);
            }

            // Zero is returned after any run that got past the record-building block.
            return 0;
        }

        #endregion
    }

}
