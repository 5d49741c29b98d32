/*
 * Produces one ski ticket on an opened device. It checks the device handle, security and licence
 * window, builds the ticket through the FVirtSki engine, and copies the engine's card info into
 * the shared FVSProd record. When coding is on, it deletes one expired layer and writes the new
 * ski layer to the chip. If that worked on a printing device, it renders the device mask, a
 * prepared device bitmap or the TED file mask and hands the image to an ITicketProducer or
 * ITicketPrinter. Paths that reach the end write a sale record with bit flags through WriteSell
 * and release a claimed device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using Zennenix.VirtSki;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices;
using SkiMasks;

namespace Torvozo.OEM4
{
    public partial class SDOpenDevice : ISDOpenDevice
    {

        /// <summary>
        /// Returns a negative code from the first failing check, from ticket creation or from
        /// ErrorHandling. On a completed print run it returns 0. When the print step is not taken,
        /// it returns the WriteSkiLayer result, or 0 when no layer was written. nDay 0 is accepted
        /// and stands for the month's last day in the licence check.
        /// </summary>
        public int ProduceSkiTicket(int nMaskHandle, int nHandle, int nGrNr, int nKtNr, int nKpNr, int nLayerNr, int nDay, int nMonth, int nYear, int nHour, int nMinute)
        {
            SDOpenDevice self = this;
            int nDevice;
            int nChipID;
            string sSerialNr = null;
            ITicketProducer iTicketProducer = null;
            ITicketPrinter iTicketPrinter = null;
            PrintMask printMask = null;
            PrintMask printMask2 = null;
            TicketPrinterCapabilities ticketPrinterCapabilities;
            Bitmap bitmap = null;
            Bitmap tmpBitmap = null;
            // With FDebug set, the call is logged with its arguments, and each early exit is
            // logged with the code it returns.
            if (FDebug)
            {
                __Global.WriteLog(string.Format("ProduceSkiTicket({0},{1},{2},{3},{4},{5},{6},{7},{8},{9})", new object[]
                {
                    nMaskHandle,
                    nHandle,
                    nGrNr,
                    nKtNr,
                    nKpNr,
                    nDay,
                    nMonth,
                    nYear,
                    nHour,
                    nMinute
                }));
            }
            double vResol;
            double hOffset;
            double vPrintOffset;
            double nPrintHeight;
            bool lIsWindowDevice;
            DateTime dtAblauf;
            uint nSellFlags;
            int nSavedApplID;
            int nSavedCompID;
            int nResult = 0;
            // CheckHandle maps the caller's handle to an index into FDevices. A negative value is
            // passed back unchanged, so the caller sees the same code CheckHandle produced.
            nDevice = self.CheckHandle(nHandle);
            if (nDevice < 0)
            {
                nResult = nDevice;
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("ProduceSkiTicket(Handle)={0}", nDevice));
                }
                return nResult;
            }
            // Without a loaded FVirtSki engine nothing can be built, so -902 is returned before
            // any device or track state is touched.
            if (FVirtSki == null)
            {
                nResult = -902;
                return nResult;
            }
            // Three conditions must all hold: the handle passes IsSecurityOK, the device entry has
            // lVirtSki set, and CheckVirtSkiSecurity accepts nGrNr, nKtNr and nKpNr. Failing any
            // of them gives -908.
            if (!self.IsSecurityOK(nHandle) || !((TDevice)FDevices[nDevice]).lVirtSki || !self.CheckVirtSkiSecurity(nGrNr, nKtNr, nKpNr))
            {
                nResult = -908;
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("ProduceSkiTicket(Sec)={0}", nResult));
                }
                return nResult;
            }
            // Devices with lCanExpire may produce tickets whose requested date lies at most 30
            // days past dtLicenseExpiry. The check uses the requested date, not the current clock.
            // Example with the expiry at midnight: an expiry on day 1 of a 31-day month allows
            // requested dates up to day 31 of that month, while day 1 of the next month returns
            // -908.
            if (((TDevice)FDevices[nDevice]).lCanExpire)
            {
                DateTime dtRequested;
                // nDay 0 resolves to the month's last day: nMonth 4 gives day 30, and nMonth 2
                // gives 28 or 29 depending on nYear. Out-of-range values make the DateTime
                // constructor throw, and nothing here catches that.
                if (nDay == 0)
                {
                    dtRequested = new DateTime(nYear, nMonth, DateTime.DaysInMonth(nYear, nMonth));
                }
                else
                {
                    dtRequested = new DateTime(nYear, nMonth, nDay);
                }
                DateTime dtExpiry = ((TDevice)FDevices[nDevice]).dtLicenseExpiry;
                if (dtExpiry.AddDays(30.0) < dtRequested)
                {
                    nResult = -908;
                    if (FDebug)
                    {
                        __Global.WriteLog(string.Format("ProduceSkiTicket(Expired)={0}", nResult));
                    }
                    return nResult;
                }
            }
            // The track handle is allocated on first use with GetTrackHandle(-1, -1) and stored on
            // the device entry, so later calls on the same device reuse the stored handle.
            if (((TDevice)FDevices[nDevice]).nTrackHandle == -1)
            {
                ((TDevice)FDevices[nDevice]).nTrackHandle = GetTrackHandle(-1, -1);
            }
            // The stored track handle is validated on every call. A negative index aborts with
            // that code, and then oTrack is never touched.
            int nTrack = self.CheckTrackHandle(((TDevice)FDevices[nDevice]).nTrackHandle);
            if (nTrack < 0)
            {
                nResult = nTrack;
                if (FDebug)
                {
                    __Global.WriteLog(string.Format("ProduceSkiTicket(TrackHandle)={0}", nResult));
                }
                return nResult;
            }
            TDataCarrier oTrack = (TDataCarrier)FTracks[nTrack];
            int nMask;
            // nMaskHandle -1 means no TED mask: nMask stays -1 and the global FCoding flag decides
            // coding and printing further on. Otherwise the TED file entry's lCoding and lPrinting
            // decide, after CheckMaskHandle has accepted the handle.
            if (nMaskHandle != -1)
            {
                nMask = self.CheckMaskHandle(nMaskHandle);
                if (nMask < 0)
                {
                    nResult = nMask;
                    if (FDebug)
                    {
                        __Global.WriteLog(string.Format("ProduceSkiTicket(MaskHandle)={0}", nMask));
                    }
                    return nResult;
                }
            }
            else
            {
                nMask = -1;
            }
            // nSellFlags collects bits for WriteSell. Bit 4 is set when the layer step succeeds or
            // is skipped, and bit 8 when it fails. Bit 1 is added after a completed print run, and
            // bit 2 when the print run ends with an error.
            nSellFlags = 0u;
            // Only the device exception types are caught around this block. The early returns
            // inside it leave without the sale record and device release that follow the block.
            try
            {
                Bll4 bll = null;
                Device device = null;
                // When a chip directory has been read, chip id and serial number come from it, and
                // the Luhn check digit is computed from both. The serial string is parsed back
                // with Convert.ToUInt64, so it has to be an unsigned decimal number.
                if (oTrack.oDirectory != null)
                {
                    oTrack.nChipID = (int)oTrack.oDirectory.ChipId;
                    oTrack.sSerialNr = oTrack.oDirectory.SerialNumber.ToString();
                    oTrack.nLuhnDigit = TorvoZo.Oss.Common.Identifications.IdentificationHelper.CalculateLuhnNumber(oTrack.nChipID, Convert.ToUInt64(oTrack.sSerialNr));
                }
                else
                {
                    // Without a directory, -115 is returned when coding is asked for by the mask,
                    // or by FCoding when there is no mask. A print-only ticket continues without
                    // chip data.
                    if ((nMask != -1 && ((TTEDFile)FTEDFiles[nMask]).lCoding) || (nMask == -1 && FCoding))
                    {
                        nResult = -115;
                        if (FDebug)
                        {
                            __Global.WriteLog(string.Format("ProduceSkiTicket(NoDir)={0}", nResult));
                        }
                        return nResult;
                    }
                }
                // A device counts as a window device when nAntenna has bit 4 or bit 16 set (mask
                // 20), or when oDevice is a WindowsPrinterDevice. Only window devices can enter
                // the print step further down.
                lIsWindowDevice = ((((TDevice)FDevices[nDevice]).nAntenna & 20) > 0 || ((TDevice)FDevices[nDevice]).oDevice is WindowsPrinterDevice);
                // A fresh TTorvoZo replaces any ticket data left on the track by an earlier call.
                // nGsNr and nApID are looked up in the engine from nGrNr and nKtNr, and nApID is
                // also copied to the track's nApplicationId.
                oTrack.oTorvoZo = new TTorvoZo();
                oTrack.oTorvoZo.nGrNr = nGrNr;
                oTrack.oTorvoZo.nGsNr = FVirtSki.GetGSNR(nGrNr);
                oTrack.oTorvoZo.nApID = FVirtSki.GetAPID(nKtNr);
                oTrack.oTorvoZo.nKtNr = nKtNr;
                oTrack.oTorvoZo.nKpNr = nKpNr;
                oTrack.oTorvoZo.nLayerNr = nLayerNr;
                oTrack.oTorvoZo.nDay = nDay;
                oTrack.oTorvoZo.nMonth = nMonth;
                oTrack.oTorvoZo.nYear = nYear;
                oTrack.oTorvoZo.nHour = nHour;
                oTrack.oTorvoZo.nMinute = nMinute;
                oTrack.nApplicationId = oTrack.oTorvoZo.nApID;
                // The real chip identity is passed to the engine only when coding is on and the
                // device is not in barcode-mask mode. Otherwise chip id 1 and serial "0" are used.
                // sSerialNr is later handed to WriteSell, so the sale record carries the same
                // value.
                if (((nMask == -1 && FCoding) || (nMask != -1 && ((TTEDFile)FTEDFiles[nMask]).lCoding)) && !((TDevice)FDevices[nDevice]).lBarcodeMask)
                {
                    nChipID = oTrack.nChipID;
                    sSerialNr = oTrack.sSerialNr;
                }
                else
                {
                    nChipID = 1;
                    sSerialNr = "0";
                }
                try
                {
                    // dtPersonality is set before the first CreateTicket. Any exception from the
                    // engine is turned into -1, so it takes the same negative-result exit as an
                    // engine error code and is stored on the ticket as nCreateRes.
                    FVirtSki.dtPointsType = TPointsType.dtPersonality;
                    oTrack.oTorvoZo.nCreateRes = FVirtSki.CreateTicket(nGrNr, nKtNr, nKpNr, nLayerNr, nChipID, sSerialNr, (ushort)nDay, (ushort)nMonth, (ushort)nYear, (ushort)nHour, (ushort)nMinute);
                }
                catch (Exception)
                {
                    oTrack.oTorvoZo.nCreateRes = -1;
                }
                if (oTrack.oTorvoZo.nCreateRes < 0)
                {
                    nResult = oTrack.oTorvoZo.nCreateRes;
                    if (FDebug)
                    {
                        __Global.WriteLog(string.Format("ProduceSkiTicket(CreateTicket)={0}", nResult));
                    }
                    return nResult;
                }
                // A second CreateTicket runs when the device holds a point adjustment. That is
                // either a fixed nSkiPointValue, or a target nSkiVarPointValue that differs from
                // the repu the first call produced. The target wins when both are set. Example:
                // repu 100 with target 130 gives nDebitPoints 30 as a credit, and target 70 gives
                // 30 as a debit. A fixed value of -20 gives 20 as a debit.
                if (((TDevice)FDevices[nDevice]).nSkiPointValue != 0 || (((TDevice)FDevices[nDevice]).nSkiVarPointValue != 0 && ((TDevice)FDevices[nDevice]).nSkiVarPointValue != FVirtSki.vsCardInfo.repu))
                {
                    if (((TDevice)FDevices[nDevice]).nSkiVarPointValue != 0)
                    {
                        FVirtSki.nDebitPoints = Math.Abs(FVirtSki.vsCardInfo.repu - ((TDevice)FDevices[nDevice]).nSkiVarPointValue);
                        if (((TDevice)FDevices[nDevice]).nSkiVarPointValue > FVirtSki.vsCardInfo.repu)
                        {
                            FVirtSki.dtPointsType = TPointsType.dtCredit;
                        }
                        else
                        {
                            FVirtSki.dtPointsType = TPointsType.dtDebit;
                        }
                    }
                    else
                    {
                        FVirtSki.nDebitPoints = Math.Abs(((TDevice)FDevices[nDevice]).nSkiPointValue);
                        if (((TDevice)FDevices[nDevice]).nSkiPointValue > 0)
                        {
                            FVirtSki.dtPointsType = TPointsType.dtCredit;
                        }
                        else
                        {
                            FVirtSki.dtPointsType = TPointsType.dtDebit;
                        }
                    }
                    // The engine reruns with the point settings. Both device point values are
                    // cleared whether or not it succeeds, and they are also cleared when no
                    // adjustment was needed, so each setting applies to one production only.
                    try
                    {
                        oTrack.oTorvoZo.nCreateRes = FVirtSki.CreateTicket(nGrNr, nKtNr, nKpNr, nLayerNr, nChipID, sSerialNr, (ushort)nDay, (ushort)nMonth, (ushort)nYear, (ushort)nHour, (ushort)nMinute);
                    }
                    catch (Exception)
                    {
                        oTrack.oTorvoZo.nCreateRes = -1;
                    }
                    ((TDevice)FDevices[nDevice]).nSkiPointValue = 0;
                    ((TDevice)FDevices[nDevice]).nSkiVarPointValue = 0;
                    if (oTrack.oTorvoZo.nCreateRes < 0)
                    {
                        nResult = oTrack.oTorvoZo.nCreateRes;
                        if (FDebug)
                        {
                            __Global.WriteLog(string.Format("ProduceSkiTicket(CreateTicket)={0}", nResult));
                        }
                        return nResult;
                    }
                }
                else
                {
                    ((TDevice)FDevices[nDevice]).nSkiPointValue = 0;
                    ((TDevice)FDevices[nDevice]).nSkiVarPointValue = 0;
                }
                // From here the engine's vsCardInfo, as left by the last successful CreateTicket,
                // is copied field by field into FVSProd. FVSProd is created once and kept in the
                // shared field across calls, so fields not set below keep earlier values.
                oTrack.oTorvoZo.sBarcode = FVirtSki.vsCardInfo.barcode;
                if (FVSProd == null)
                {
                    FVSProd = new TVSProd();
                }
                FVSProd.repu = FVirtSki.vsCardInfo.repu;
                FVSProd.anpu = FVirtSki.vsCardInfo.anpu;
                FVSProd.rest = FVirtSki.vsCardInfo.rest;
                FVSProd.ktnr = FVirtSki.vsCardInfo.ktnr;
                FVSProd.likn = FVirtSki.vsCardInfo.likn;
                FVSProd.wety = FVirtSki.vsCardInfo.wety;
                FVSProd.ztty = FVirtSki.vsCardInfo.ztty;
                FVSProd.ztwe = FVirtSki.vsCardInfo.ztwe;
                FVSProd.kpnr = FVirtSki.vsCardInfo.kpnr;
                FVSProd.rekn = FVirtSki.vsCardInfo.rekn;
                FVSProd.fixb = FVirtSki.vsCardInfo.fixb;
                FVSProd.varb = FVirtSki.vsCardInfo.varb;
                FVSProd.kanr = FVirtSki.vsCardInfo.kanr;
                FVSProd.lfnr = FVirtSki.vsCardInfo.lfnr;
                FVSProd.depot = FVirtSki.vsCardInfo.depot;
                // Four text values are looked up by key in the engine tables. Two are keyed by the
                // card's ktnr and two by its kpnr.
                FVSProd.ktbz = FVirtSki.GetKLIValue("ktbz", FVirtSki.vsCardInfo.ktnr);
                FVSProd.lile = FVirtSki.GetKLIValue("lile", FVirtSki.vsCardInfo.ktnr);
                FVSProd.kpbz = FVirtSki.GetKREValue("kpbz", FVirtSki.vsCardInfo.kpnr);
                FVSProd.rele = FVirtSki.GetKREValue("rele", FVirtSki.vsCardInfo.kpnr);
                // The card image bytes are stored as lowercase hex, two digits per byte: bytes 10
                // and 255 give "0aff". An empty image leaves an empty string.
                FVSProd.image = "";
                for (int i = 0; i <= FVirtSki.vsCardInfo.image.GetLength(0) - 1; i++)
                {
                    FVSProd.image = FVSProd.image + Convert.ToString(FVirtSki.vsCardInfo.image[i], 16).PadLeft(2, '0');
                }
                FVSProd.zone = FVirtSki.vsCardInfo.zone;
                FVSProd.wety2 = FVirtSki.vsCardInfo.wety2;
                FVSProd.ztty2 = FVirtSki.vsCardInfo.ztty2;
                FVSProd.usec = FVirtSki.vsCardInfo.usec;
                FVSProd.vipb = FVirtSki.vsCardInfo.vipb;
                FVSProd.staffel = FVirtSki.vsCardInfo.staffel;
                FVSProd.prody = FVirtSki.vsCardInfo.prody;
                FVSProd.prodm = FVirtSki.vsCardInfo.prodm;
                FVSProd.prodd = FVirtSki.vsCardInfo.prodd;
                FVSProd.prodh = FVirtSki.vsCardInfo.prodh;
                FVSProd.prodn = FVirtSki.vsCardInfo.prodn;
                FVSProd.dvy = FVirtSki.vsCardInfo.dvy;
                FVSProd.dvm = FVirtSki.vsCardInfo.dvm;
                FVSProd.dvd = FVirtSki.vsCardInfo.dvd;
                FVSProd.dvh = FVirtSki.vsCardInfo.dvh;
                FVSProd.dvn = FVirtSki.vsCardInfo.dvn;
                FVSProd.stid = FVirtSki.vsCardInfo.stid;
                // beginn and ablauf are stored as Unix time through DateTimeToUnix.
                FVSProd.beginn = self.DateTimeToUnix(FVirtSki.vsCardInfo.dBeginn);
                // LayerToExpiryDate derives oTrack.oExpiryDate from the card image. That date is
                // taken at its last second, 23:59:59, and set on the engine as dAblauf before
                // ablauf is read from vsCardInfo.
                self.LayerToExpiryDate(nTrack, FVirtSki.vsCardInfo.image);
                dtAblauf = new DateTime(oTrack.oExpiryDate.nYear, oTrack.oExpiryDate.nMonth, oTrack.oExpiryDate.nDay, 23, 59, 59, 0);
                FVirtSki.dAblauf = dtAblauf;
                FVSProd.ablauf = self.DateTimeToUnix(FVirtSki.vsCardInfo.dAblauf);
                FVSProd.gsnr = FVirtSki.vsCardInfo.gsnr;
                FVSProd.barcode = FVirtSki.vsCardInfo.barcode;
                FVSProd.bclfnr = FVirtSki.vsCardInfo.bclfnr;
                // contains_barcode starts false and is set true only when the TED mask path hands
                // barcodes to a producer. The end of the method blanks barcode and bclfnr when it
                // stays false.
                FVSProd.contains_barcode = false;
                // The permission string joins chid, gsnr, a two-digit kanr and a running number
                // with hyphens. Example: chid 3, gsnr 45, kanr 7 and lfnr 1234 give
                // "3-45-07-1234". Without coding, or in barcode-mask mode, chid is the literal 12
                // and bclfnr replaces lfnr, for example "12-45-07-88".
                if (((nMask == -1 && FCoding) || (nMask != -1 && ((TTEDFile)FTEDFiles[nMask]).lCoding)) && !((TDevice)FDevices[nDevice]).lBarcodeMask)
                {
                    FVSProd.chid = FVirtSki.vsCardInfo.chid;
                    FVSProd.permission = string.Concat(new string[]
                    {
                        FVSProd.chid.ToString(),
                        "-",
                        FVSProd.gsnr.ToString(),
                        "-",
                        FVSProd.kanr.ToString("D2"),
                        "-",
                        FVSProd.lfnr.ToString()
                    });
                }
                else
                {
                    FVSProd.chid = 12;
                    FVSProd.permission = "12-" + FVSProd.gsnr.ToString() + "-" + FVSProd.kanr.ToString("D2") + "-" + FVSProd.bclfnr.ToString();
                }
                // lWriteLayer uses the same coding condition as the chip identity choice above, so
                // a layer is written only for tickets created with the real chip id and serial.
                bool lWriteLayer = ((nMask == -1 && FCoding) || (nMask != -1 && ((TTEDFile)FTEDFiles[nMask]).lCoding)) && !((TDevice)FDevices[nDevice]).lBarcodeMask;
                if (lWriteLayer)
                {
                    // nApplID and nCompID on the device are overwritten for each directory entry
                    // while layers are read, and restored afterwards. The saved values are put
                    // back even when the inner block throws, because its catch swallows every
                    // exception.
                    nSavedApplID = ((TDevice)FDevices[nDevice]).nApplID;
                    nSavedCompID = ((TDevice)FDevices[nDevice]).nCompID;
                    try
                    {
                        // A device with oDevice is claimed here if it is not claimed yet.
                        // Otherwise a base device that is a KeyDetectorDuo supplies its
                        // Bll4Device, and any other base device is cast to KeyDetectorGate to do
                        // the same. A failed cast ends layer cleanup inside the empty catch.
                        if (((TDevice)FDevices[nDevice]).oDevice != null)
                        {
                            device = ((TDevice)FDevices[nDevice]).oDevice;
                            if (!device.IsClaimed())
                            {
                                device.Claim();
                            }
                        }
                        else
                        {
                            if (((TDevice)FDevices[nDevice]).oBaseDevice != null)
                            {
                                if (((TDevice)FDevices[nDevice]).oBaseDevice is KeyDetectorDuo)
                                {
                                    bll = ((KeyDetectorDuo)((TDevice)FDevices[nDevice]).oBaseDevice).Bll4Device;
                                }
                                else
                                {
                                    bll = ((KeyDetectorGate)((TDevice)FDevices[nDevice]).oBaseDevice).Bll4Device;
                                }
                            }
                        }
                        TorvoZo.Oss.Devices.Bll4.Directory directory = oTrack.oDirectory;
                        // Layer cleanup runs only with a reader and a directory. Entries with
                        // application number 1, 19 or 21 are read through ReadTrackImage, which
                        // returns the byte count and fills sImage with two hex digits per byte. So
                        // nResult 2 with "0aff" gives the bytes 10 and 255.
                        if ((device != null || bll != null) && directory != null)
                        {
                            string sImage = "";
                            for (int j = 0; j <= directory.DirectoryEntries.Count - 1; j++)
                            {
                                if (directory.DirectoryEntries[j].ApplicationNumber == 1 || directory.DirectoryEntries[j].ApplicationNumber == 19 || directory.DirectoryEntries[j].ApplicationNumber == 21)
                                {
                                    ((TDevice)FDevices[nDevice]).nApplID = directory.DirectoryEntries[j].ApplicationNumber;
                                    ((TDevice)FDevices[nDevice]).nCompID = directory.DirectoryEntries[j].CompanyNumber;
                                    nResult = self.ReadTrackImage(nHandle, -1, j, ref sImage);
                                    if (nResult > 0)
                                    {
                                        byte[] layerData = new byte[nResult];
                                        for (int k = 0; k <= nResult - 1; k++)
                                        {
                                            layerData[k] = Convert.ToByte(sImage.Substring(k * 2, 2), 16);
                                        }
                                        // The layer's expiry is moved one day later before it is
                                        // compared with today's date. For a date at midnight, a
                                        // layer whose expiry was yesterday is kept, and one that
                                        // expired two days ago is deleted.
                                        TorvoZo.Oss.Common.Date date = TorvoZo.Oss.DataCarriers.DataCarrierHelper.ExpiryDateFromLayerData(directory.DirectoryEntries[j].ApplicationNumber, layerData);
                                        DateTime dtLayerExpiry = date.DateTime;
                                        dtLayerExpiry = dtLayerExpiry.AddDays(1.0);
                                        if (dtLayerExpiry < DateTime.Now.Date)
                                        {
                                            // At most one expired layer is deleted per call,
                                            // because the loop breaks after the first deletion.
                                            // Bll4 is used when set, otherwise the claimed device
                                            // is treated as an IRFIDReader.
                                            if (bll != null)
                                            {
                                                bll.DeleteLayer(directory, directory.DirectoryEntries[j].LayerNumber);
                                                break;
                                            }
                                            ((IRFIDReader)device).DeleteLayer(directory, directory.DirectoryEntries[j].LayerNumber);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    ((TDevice)FDevices[nDevice]).nApplID = nSavedApplID;
                    ((TDevice)FDevices[nDevice]).nCompID = nSavedCompID;
                    // WriteSkiLayer writes the engine's image and fixb under nApID and nGsNr into
                    // the track's chip layer. Its result overwrites whatever ReadTrackImage left
                    // in nResult and decides both the 4 or 8 flag and whether printing may start.
                    nResult = self.WriteSkiLayer(nDevice, nTrack, oTrack.oTorvoZo.nApID, oTrack.oTorvoZo.nGsNr, FVirtSki.vsCardInfo.image, FVirtSki.vsCardInfo.fixb);
                }
                else
                {
                    nResult = 0;
                }
                // When no layer is written, nResult is 0 here, so a print-only ticket is flagged 4
                // and can still go on to printing.
                if (nResult >= 0)
                {
                    nSellFlags |= 4u;
                }
                else
                {
                    nSellFlags |= 8u;
                }
                // Printing happens only when the layer step did not fail, the device is a window
                // device, printing is requested (mask lPrinting, or FCoding when there is no
                // mask), and oDevice implements ITicketProducer or ITicketPrinter. The device is
                // claimed here regardless of its claim state and released at the end of the
                // method.
                if (nResult >= 0 && lIsWindowDevice && ((nMask != -1 && ((TTEDFile)FTEDFiles[nMask]).lPrinting) || (nMask == -1 && FCoding)) && ((TDevice)FDevices[nDevice]).oDevice != null && (((TDevice)FDevices[nDevice]).oDevice is ITicketProducer || ((TDevice)FDevices[nDevice]).oDevice is ITicketPrinter))
                {
                    ((TDevice)FDevices[nDevice]).oDevice.Claim();
                    try
                    {
                        // A WindowsPrinterDevice is driven as an ITicketPrinter with one
                        // PrintTicket call. Any other device goes through the ITicketProducer
                        // session: initialize, buffer updates, ProduceNow and finalize.
                        if (((TDevice)FDevices[nDevice]).oDevice is WindowsPrinterDevice)
                        {
                            iTicketPrinter = (((TDevice)FDevices[nDevice]).oDevice as ITicketPrinter);
                        }
                        else
                        {
                            iTicketProducer = (((TDevice)FDevices[nDevice]).oDevice as ITicketProducer);
                        }
                        // The print, write, erase and feed parameter objects are built fresh on
                        // each call. oProdParams belongs to the device entry and is changed in
                        // place, so Eject and the eject position stay set on it for later calls.
                        List<ProductionParamsBase> list = new List<ProductionParamsBase>();
                        TicketPrintParams ticketPrintParams = new TicketPrintParams();
                        DataCarrierWriteParams dataCarrierWriteParams = new DataCarrierWriteParams();
                        TicketEraseParams ticketEraseParams = new TicketEraseParams();
                        TicketFeedParams ticketFeedParams = new TicketFeedParams();
                        // A feed position is chosen only while a ticket stripe is active. When the
                        // ticket is not taken from a tray, it is ReadPosition. nTray 2, 3, 4 and 5
                        // select Tray2, Tray3, TrayCN2 and TrayCN3, and any other value selects
                        // Tray1.
                        if (((TDevice)FDevices[nDevice]).oProdParams.TicketStripe != null)
                        {
                            if (!((TDevice)FDevices[nDevice]).lGetTicketFromTray)
                            {
                                ticketFeedParams.FeedPosition = TicketPosition.ReadPosition;
                            }
                            else
                            {
                                if (((TDevice)FDevices[nDevice]).nTray == 2)
                                {
                                    ticketFeedParams.FeedPosition = TicketPosition.Tray2;
                                }
                                else
                                {
                                    if (((TDevice)FDevices[nDevice]).nTray == 3)
                                    {
                                        ticketFeedParams.FeedPosition = TicketPosition.Tray3;
                                    }
                                    else
                                    {
                                        if (((TDevice)FDevices[nDevice]).nTray == 4)
                                        {
                                            ticketFeedParams.FeedPosition = TicketPosition.TrayCN2;
                                        }
                                        else
                                        {
                                            if (((TDevice)FDevices[nDevice]).nTray == 5)
                                            {
                                                ticketFeedParams.FeedPosition = TicketPosition.TrayCN3;
                                            }
                                            else
                                            {
                                                ticketFeedParams.FeedPosition = TicketPosition.Tray1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // nOptimizeType 1 asks for reduced feed speed, and it also puts the feed
                        // parameters into the list when no stripe is active.
                        if (((TDevice)FDevices[nDevice]).nOptimizeType == 1)
                        {
                            ticketFeedParams.FeedOptions = FeedOptions.ReduceSpeed;
                        }
                        dataCarrierWriteParams.Verify = ((TDevice)FDevices[nDevice]).lVerify;
                        ((TDevice)FDevices[nDevice]).oProdParams.Eject = true;
                        // nTargetPosition 2 ejects to ExternalInteriorPosition and 3 to
                        // ExternalExteriorPosition1. Any other value, including 0, ejects to
                        // ExternalExteriorPosition.
                        if (((TDevice)FDevices[nDevice]).nTargetPosition == 2)
                        {
                            ((TDevice)FDevices[nDevice]).oProdParams.TicketEjectPosition = TicketPosition.ExternalInteriorPosition;
                        }
                        else
                        {
                            if (((TDevice)FDevices[nDevice]).nTargetPosition == 3)
                            {
                                ((TDevice)FDevices[nDevice]).oProdParams.TicketEjectPosition = TicketPosition.ExternalExteriorPosition1;
                            }
                            else
                            {
                                ((TDevice)FDevices[nDevice]).oProdParams.TicketEjectPosition = TicketPosition.ExternalExteriorPosition;
                            }
                        }
                        // The stripe is advanced once per ticket before the job is built. Its
                        // IsLastTicket is checked at the end of the method to decide whether to
                        // drop it.
                        if (((TDevice)FDevices[nDevice]).oProdParams.TicketStripe != null)
                        {
                            ((TDevice)FDevices[nDevice]).oProdParams.TicketStripe.MoveNext();
                        }
                        // With lMMPrint, strobe times are used only within 50 to 150. Outside that
                        // range printing falls back to 100 and erasing to 90, and erasing runs
                        // vertically. Example: nMMStrobeTime 40 gives 100, and 120 gives 120.
                        // Without lMMPrint, any nStrobeTime of 50 or more is taken as is, and
                        // lower values give 100.
                        if (((TDevice)FDevices[nDevice]).lMMPrint)
                        {
                            if (((TDevice)FDevices[nDevice]).nMMStrobeTime >= 50 && ((TDevice)FDevices[nDevice]).nMMStrobeTime <= 150)
                            {
                                ticketPrintParams.PrintIntensity = new float?(Convert.ToSingle(((TDevice)FDevices[nDevice]).nMMStrobeTime));
                            }
                            else
                            {
                                ticketPrintParams.PrintIntensity = new float?(100f);
                            }
                            if (((TDevice)FDevices[nDevice]).nMMEraseStrobeTime >= 50 && ((TDevice)FDevices[nDevice]).nMMEraseStrobeTime <= 150)
                            {
                                ticketEraseParams.EraseIntensity = new float?(Convert.ToSingle(((TDevice)FDevices[nDevice]).nMMEraseStrobeTime));
                            }
                            else
                            {
                                ticketEraseParams.EraseIntensity = new float?(90f);
                            }
                            ticketEraseParams.EraseMode = new TicketEraseMode?(TicketEraseMode.Vertical);
                        }
                        else
                        {
                            if (((TDevice)FDevices[nDevice]).nStrobeTime >= 50)
                            {
                                ticketPrintParams.PrintIntensity = new float?(Convert.ToSingle(((TDevice)FDevices[nDevice]).nStrobeTime));
                            }
                            else
                            {
                                ticketPrintParams.PrintIntensity = new float?(100f);
                            }
                        }
                        // The list order is print parameters, device production parameters and
                        // write parameters. Erase parameters follow only for lMMPrint, and feed
                        // parameters only with a stripe or nOptimizeType 1.
                        list.Add(ticketPrintParams);
                        list.Add(((TDevice)FDevices[nDevice]).oProdParams);
                        list.Add(dataCarrierWriteParams);
                        if (((TDevice)FDevices[nDevice]).lMMPrint)
                        {
                            list.Add(ticketEraseParams);
                        }
                        if (((TDevice)FDevices[nDevice]).oProdParams.TicketStripe != null || ((TDevice)FDevices[nDevice]).nOptimizeType == 1)
                        {
                            list.Add(ticketFeedParams);
                        }
                        // Only a producer receives the parameter list. ClearPrintBuffer then
                        // empties its buffer before any image of this ticket is added.
                        if (iTicketProducer != null)
                        {
                            iTicketProducer.InitializeTicketProduction(list.ToArray());
                            iTicketProducer.ClearPrintBuffer();
                        }
                        // The capabilities supply vertical resolution, offsets and height for
                        // barcode placement. Without them, fixed values are used: 300 dpi, offsets
                        // -0.2 and 0, and height 1024. These four values are captured before the
                        // offset adjustment below.
                        ticketPrinterCapabilities = ((TDevice)FDevices[nDevice]).oDevice.Capabilities.PrintingCaps;
                        PrintDataProvider printDataProvider = new PrintDataProvider();
                        if (ticketPrinterCapabilities != null)
                        {
                            vResol = ticketPrinterCapabilities.VerticalResolution;
                            hOffset = ticketPrinterCapabilities.HorizontalOffset;
                            vPrintOffset = ticketPrinterCapabilities.VerticalOffset;
                            nPrintHeight = ticketPrinterCapabilities.Height;
                        }
                        else
                        {
                            vResol = 300.0;
                            hOffset = -0.2;
                            vPrintOffset = 0.0;
                            nPrintHeight = 1024.0;
                        }
                        double nMaskDPI;
                        // Masks count as 200 dpi when nTpTp is 2 or 4 and as 300 dpi otherwise.
                        // nMaskDPI converts mask pixel sizes to millimetres and drives the text
                        // rescale.
                        if ((int)((TDevice)FDevices[nDevice]).nTpTp == 4 || (int)((TDevice)FDevices[nDevice]).nTpTp == 2)
                        {
                            nMaskDPI = 200.0;
                        }
                        else
                        {
                            nMaskDPI = 300.0;
                        }
                        // For a WindowsPrinterDevice, a non-zero nXOffset or nYOffset replaces the
                        // capability offset. For other devices it is added. Example: capability
                        // offset 1.5 with nXOffset 0.5 gives 0.5 on a Windows printer and 2.0
                        // elsewhere. The capability object itself is changed, and the canvas
                        // placement further down reads these adjusted values.
                        if (((TDevice)FDevices[nDevice]).oDevice is WindowsPrinterDevice)
                        {
                            if (((TDevice)FDevices[nDevice]).nXOffset != 0.0)
                            {
                                ticketPrinterCapabilities.HorizontalOffset = (float)((TDevice)FDevices[nDevice]).nXOffset;
                            }
                            if (((TDevice)FDevices[nDevice]).nYOffset != 0.0)
                            {
                                ticketPrinterCapabilities.VerticalOffset = (float)((TDevice)FDevices[nDevice]).nYOffset;
                            }
                        }
                        else
                        {
                            if (((TDevice)FDevices[nDevice]).nXOffset != 0.0)
                            {
                                ticketPrinterCapabilities.HorizontalOffset = (float)(ticketPrinterCapabilities.HorizontalOffset + ((TDevice)FDevices[nDevice]).nXOffset);
                            }
                            if (((TDevice)FDevices[nDevice]).nYOffset != 0.0)
                            {
                                ticketPrinterCapabilities.VerticalOffset = (float)(ticketPrinterCapabilities.VerticalOffset + ((TDevice)FDevices[nDevice]).nYOffset);
                            }
                        }
                        // A device-level oPrintMask takes precedence over a prepared oBitmap and
                        // over the TED file mask. The working mask is sized from the printer
                        // pixels at mask dpi: width 1016 at 300 dpi gives 1016 / 300 * 25.4, about
                        // 86.0 mm.
                        if (((TDevice)FDevices[nDevice]).oPrintMask != null)
                        {
                            printMask = new PrintMask(((TDevice)FDevices[nDevice]).oPrintMask.Name, ((TDevice)FDevices[nDevice]).oPrintMask.Description, (float)(ticketPrinterCapabilities.Width / nMaskDPI * 25.4), (float)(ticketPrinterCapabilities.Height / nMaskDPI * 25.4), ((TDevice)FDevices[nDevice]).oPrintMask.PrinterType);
                            // Demo printing picks an embedded image by printer type. It is placed
                            // centred across the mask width with its bottom 2 mm above the mask's
                            // bottom edge. Its pixel size becomes millimetres as px / vResol *
                            // 25.4, so 600 px at 300 dpi is 50.8 mm.
                            if (((TDevice)FDevices[nDevice]).lDemoPrint)
                            {
                                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                                Stream stream;
                                if ((int)((TDevice)FDevices[nDevice]).nTpTp == 4 || (int)((TDevice)FDevices[nDevice]).nTpTp == 2)
                                {
                                    stream = executingAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoOPOS.jpg");
                                }
                                else
                                {
                                    if (((TDevice)FDevices[nDevice]).lPrinterDriver)
                                    {
                                        stream = executingAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoPDCU.jpg");
                                    }
                                    else
                                    {
                                        stream = executingAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoCU.jpg");
                                    }
                                }
                                if (stream != null)
                                {
                                    tmpBitmap = new Bitmap(stream);
                                    PrintMaskItemBitmap printMaskItemBitmap = new PrintMaskItemBitmap(tmpBitmap, new PointF((float)((((TDevice)FDevices[nDevice]).oPrintMask.Width - (double)tmpBitmap.Width / vResol * 25.4) / 2.0), (float)(((TDevice)FDevices[nDevice]).oPrintMask.Height - (double)tmpBitmap.Height / vResol * 25.4 - 2.0)), new SizeF((float)((double)tmpBitmap.Width / vResol * 25.4), (float)((double)tmpBitmap.Height / vResol * 25.4)), 0f, Color.White);
                                    printMask.Add(printMaskItemBitmap);
                                    tmpBitmap.Dispose();
                                    tmpBitmap = null;
                                    stream.Dispose();
                                    stream = null;
                                }
                            }
                            // For a producer, the device's dcBarcode data carrier is written
                            // before the mask is rendered.
                            if (iTicketProducer != null && ((TDevice)FDevices[nDevice]).dcBarcode != null)
                            {
                                iTicketProducer.WriteDataCarrier(((TDevice)FDevices[nDevice]).dcBarcode);
                            }
                            // Every item of the device mask is added to the working mask. With
                            // __Global.lDrawFrames set, each item also gets a black rectangle with
                            // the same location, size and angle.
                            for (int l = 0; l <= ((TDevice)FDevices[nDevice]).oPrintMask.PrintMaskItems.Count - 1; l++)
                            {
                                printMask.Add(((TDevice)FDevices[nDevice]).oPrintMask.PrintMaskItems[l]);
                                if (__Global.lDrawFrames)
                                {
                                    PrintMaskItemRectangle printMaskItemRectangle = new PrintMaskItemRectangle(((TDevice)FDevices[nDevice]).oPrintMask.PrintMaskItems[l].Location, ((TDevice)FDevices[nDevice]).oPrintMask.PrintMaskItems[l].Size, ((TDevice)FDevices[nDevice]).oPrintMask.PrintMaskItems[l].Angle, Color.Black);
                                    printMask.Add(printMaskItemRectangle);
                                }
                            }
                            // WriteBarcode is given the working mask by reference, both device
                            // interfaces and the ticket barcode. The mask resolved and rendered
                            // below is whatever it leaves in printMask.
                            self.WriteBarcode(nDevice, nMask, iTicketProducer, iTicketPrinter, oTrack.oTorvoZo.sBarcode, vResol, nMaskDPI, ref printMask);
                            // Placeholders are filled from printDataProvider. In barcode-mask mode
                            // the chip id is the literal 12, the same chid stored in FVSProd.
                            // aMaskVarBitmap is available only when a TED mask handle was given.
                            if (((TDevice)FDevices[nDevice]).lBarcodeMask)
                            {
                                printDataProvider.nChipID = 12;
                            }
                            else
                            {
                                printDataProvider.nChipID = oTrack.nChipID;
                            }
                            printDataProvider.sSerialNr = oTrack.sSerialNr;
                            printDataProvider.nLuhnDigit = oTrack.nLuhnDigit;
                            printDataProvider.nGrNr = nGrNr;
                            printDataProvider.oVirtSki = FVirtSki;
                            printDataProvider.vsCardInfo = FVirtSki.vsCardInfo;
                            printDataProvider.aMaskVarBitmap = nMask != -1 ? ((TTEDFile)FTEDFiles[nMask]).aMaskVarBitmap : null;
                            printDataProvider.oTorvoZo = oTrack.oTorvoZo;
                            PrintMask resolvedMask = PrintMaskHelper.ResolvePlaceHolders(printMask, printDataProvider);
                            for (int l = 0; l <= resolvedMask.PrintMaskItems.Count - 1; l++)
                            {
                                // Text fonts are rescaled by printer dpi over mask dpi and rounded
                                // to whole units. For example, 10 at a 200 dpi mask on a 300 dpi
                                // printer becomes 15. Only the resolved copy is scaled, so the
                                // stored mask keeps its size.
                                if (resolvedMask.PrintMaskItems[l] is PrintMaskItemText && vResol != nMaskDPI)
                                {
                                    PrintMaskItemText textItem = (PrintMaskItemText)resolvedMask.PrintMaskItems[l];
                                    Font font = textItem.Font;
                                    Font scaledFont = new Font(font.Name, (float)Convert.ToInt32((double)font.Size * vResol / nMaskDPI), font.Style, font.Unit);
                                    textItem.Font = scaledFont;
                                }
                            }
                            // The print image is rendered at printer size and resolution, with the
                            // device nXOffset and nYOffset passed again as render offsets. For a
                            // WindowsPrinterDevice, the aBarcodeArray entries are drawn onto the
                            // finished bitmap afterwards.
                            bitmap = PrintMaskHelper.CreatePrintImage(resolvedMask, ticketPrinterCapabilities.Width, ticketPrinterCapabilities.Height, ticketPrinterCapabilities.HorizontalResolution, ticketPrinterCapabilities.VerticalResolution, (float)((TDevice)FDevices[nDevice]).nXOffset, (float)((TDevice)FDevices[nDevice]).nYOffset);
                            if (((TDevice)FDevices[nDevice]).oDevice is WindowsPrinterDevice && ((TDevice)FDevices[nDevice]).aBarcodeArray.Count > 0)
                            {
                                self.DrawBarcodesOnBitmap(nDevice, ref bitmap, ((TDevice)FDevices[nDevice]).aBarcodeArray, vResol, nMaskDPI);
                            }
                            // A producer gets the image rotated by 270 degrees when the device
                            // mask width in printer pixels equals the printer height. Example: 86
                            // mm at 300 dpi is (int)1015.7 = 1015, so a printer height of 1015
                            // triggers the rotation.
                            if (iTicketProducer != null && (int)(((TDevice)FDevices[nDevice]).oPrintMask.Width / 25.4 * vResol) == ticketPrinterCapabilities.Height)
                            {
                                bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            }
                            // A printer applies nPrintRotation instead. Only 90, 180 and 270
                            // rotate the image, and any other value leaves it as is.
                            if (iTicketPrinter != null)
                            {
                                if (((TDevice)FDevices[nDevice]).nPrintRotation == 90)
                                {
                                    bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                }
                                else
                                {
                                    if (((TDevice)FDevices[nDevice]).nPrintRotation == 180)
                                    {
                                        bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                    }
                                    else
                                    {
                                        if (((TDevice)FDevices[nDevice]).nPrintRotation == 270)
                                        {
                                            bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                        }
                                    }
                                }
                            }
                            // A producer only gets the image placed in its buffer. Printing
                            // happens later at ProduceNow.
                            if (iTicketProducer != null)
                            {
                                iTicketProducer.UpdatePrintBuffer(bitmap);
                            }
                            else
                            {
                                // A printer gets a white 24-bit canvas of printer size. The image
                                // is drawn at the capability offsets converted from millimetres to
                                // pixels, without smoothing or anti-aliasing, and the canvas is
                                // stamped with the printer resolution before PrintTicket.
                                tmpBitmap = new Bitmap(ticketPrinterCapabilities.Width, ticketPrinterCapabilities.Height, PixelFormat.Format24bppRgb);
                                Graphics graphics = Graphics.FromImage(tmpBitmap);
                                graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                                graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                                graphics.SmoothingMode = SmoothingMode.None;
                                graphics.Clear(Color.White);
                                graphics.DrawImage(bitmap, SkiMasks.__Global.MM2Pixel(ticketPrinterCapabilities.HorizontalResolution, ticketPrinterCapabilities.HorizontalOffset), SkiMasks.__Global.MM2Pixel(ticketPrinterCapabilities.VerticalResolution, ticketPrinterCapabilities.VerticalOffset), bitmap.Width, bitmap.Height);
                                tmpBitmap.SetResolution((float)ticketPrinterCapabilities.HorizontalResolution, (float)ticketPrinterCapabilities.VerticalResolution);
                                iTicketPrinter.PrintTicket(tmpBitmap, ticketPrintParams);
                                tmpBitmap.Dispose();
                                tmpBitmap = null;
                            }
                        }
                        else
                        {
                            // Without a device mask, a prepared device oBitmap is printed.
                            // printMask is still null on this path, so a Dummy mask is made, typed
                            // and scaled by device class: Co460, Cox70Tx and unknown devices at
                            // 300 dpi, CoderLight at 200 dpi.
                            if (((TDevice)FDevices[nDevice]).oBitmap != null)
                            {
                                if (printMask == null)
                                {
                                    string sPrinterType;
                                    if (((TDevice)FDevices[nDevice]).oDevice is Co460Device)
                                    {
                                        sPrinterType = "CO460";
                                        vResol = 300.0;
                                    }
                                    else
                                    {
                                        if (((TDevice)FDevices[nDevice]).oDevice is Cox70TxDevice)
                                        {
                                            sPrinterType = "COx70 TX";
                                            vResol = 300.0;
                                        }
                                        else
                                        {
                                            if (((TDevice)FDevices[nDevice]).oDevice is CoderLightDevice)
                                            {
                                                sPrinterType = "OPOS";
                                                vResol = 200.0;
                                            }
                                            else
                                            {
                                                sPrinterType = "CUSTOM";
                                                vResol = 300.0;
                                            }
                                        }
                                    }
                                    printMask = new PrintMask("Dummy", "Dummy", (float)((double)ticketPrinterCapabilities.Width / vResol * 25.4), (float)((double)ticketPrinterCapabilities.Height / vResol * 25.4), sPrinterType);
                                }
                                // The prepared bitmap is used as is only when it already matches
                                // the printer size and no offset is set. Otherwise it is wrapped
                                // as an item that fills the whole mask and rendered again with the
                                // offsets. The item is then removed, so the Dummy mask ends up
                                // empty.
                                if (((TDevice)FDevices[nDevice]).oBitmap.Width != ticketPrinterCapabilities.Width || ((TDevice)FDevices[nDevice]).oBitmap.Height != ticketPrinterCapabilities.Height || ((TDevice)FDevices[nDevice]).nXOffset != 0.0 || ((TDevice)FDevices[nDevice]).nYOffset != 0.0)
                                {
                                    PrintMaskItemBitmap printMaskItemBitmap = new PrintMaskItemBitmap(((TDevice)FDevices[nDevice]).oBitmap, new PointF(0f, 0f), new SizeF((float)((double)ticketPrinterCapabilities.Width / vResol * 25.4), (float)((double)ticketPrinterCapabilities.Height / vResol * 25.4)), 0f, Color.White);
                                    printMask.Add(printMaskItemBitmap);
                                    bitmap = PrintMaskHelper.CreatePrintImage(printMask, ticketPrinterCapabilities.Width, ticketPrinterCapabilities.Height, ticketPrinterCapabilities.HorizontalResolution, ticketPrinterCapabilities.VerticalResolution, (float)((TDevice)FDevices[nDevice]).nXOffset, (float)((TDevice)FDevices[nDevice]).nYOffset);
                                    printMask.Remove(printMaskItemBitmap);
                                }
                                else
                                {
                                    bitmap = ((TDevice)FDevices[nDevice]).oBitmap;
                                }
                                if (iTicketProducer != null)
                                {
                                    iTicketProducer.UpdatePrintBuffer(bitmap);
                                }
                                else
                                {
                                    iTicketPrinter.PrintTicket(bitmap, ticketPrintParams);
                                }
                                // In demo mode a second image follows the buffered one. It is
                                // rendered from the Dummy mask holding only the demo picture,
                                // centred and 2 mm above the bottom, and sent with another
                                // UpdatePrintBuffer. Its horizontal position is half the width
                                // difference: 1016 minus 600 px at 300 dpi gives about 17.6 mm.
                                if (((TDevice)FDevices[nDevice]).lDemoPrint)
                                {
                                    Assembly executingAssembly = Assembly.GetExecutingAssembly();
                                    Stream stream;
                                    if ((int)((TDevice)FDevices[nDevice]).nTpTp == 4 || (int)((TDevice)FDevices[nDevice]).nTpTp == 2)
                                    {
                                        stream = executingAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoOPOS.jpg");
                                    }
                                    else
                                    {
                                        if (((TDevice)FDevices[nDevice]).lPrinterDriver)
                                        {
                                            stream = executingAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoPDCU.jpg");
                                        }
                                        else
                                        {
                                            stream = executingAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoCU.jpg");
                                        }
                                    }
                                    if (stream != null)
                                    {
                                        tmpBitmap = new Bitmap(stream);
                                        PrintMaskItemBitmap printMaskItemBitmap = new PrintMaskItemBitmap(tmpBitmap, new PointF((float)((ticketPrinterCapabilities.Width - tmpBitmap.Width) / vResol * 25.4 / 2.0), (float)((ticketPrinterCapabilities.Height - tmpBitmap.Height) / vResol * 25.4 - 2.0)), new SizeF((float)((double)tmpBitmap.Width / vResol * 25.4), (float)((double)tmpBitmap.Height / vResol * 25.4)), 0f, Color.White);
                                        printMask.Add(printMaskItemBitmap);
                                        bitmap.Dispose();
                                        bitmap = PrintMaskHelper.CreatePrintImage(printMask, ticketPrinterCapabilities.Width, ticketPrinterCapabilities.Height, ticketPrinterCapabilities.HorizontalResolution, ticketPrinterCapabilities.VerticalResolution, 0f, 0f);
                                        printMask.Remove(printMaskItemBitmap);
                                        iTicketProducer.UpdatePrintBuffer(bitmap);
                                        tmpBitmap.Dispose();
                                        tmpBitmap = null;
                                        stream.Dispose();
                                        stream = null;
                                    }
                                }
                            }
                            else
                            {
                                // The TED file's own mask is used when neither a device mask nor a
                                // device bitmap is set and the file has lPrinting and a mask. Its
                                // nDPI replaces the nMaskDPI chosen above for sizing and text
                                // rescaling.
                                if ((nMask != -1 && ((TTEDFile)FTEDFiles[nMask]).lPrinting) && ((TTEDFile)FTEDFiles[nMask]).oPrintMask != null)
                                {
                                    nMaskDPI = (double)((TTEDFile)FTEDFiles[nMask]).nDPI;
                                    printMask2 = new PrintMask(((TTEDFile)FTEDFiles[nMask]).oPrintMask.Name, ((TTEDFile)FTEDFiles[nMask]).oPrintMask.Description, (float)((double)ticketPrinterCapabilities.Width / nMaskDPI * 25.4), (float)((double)ticketPrinterCapabilities.Height / nMaskDPI * 25.4), ((TTEDFile)FTEDFiles[nMask]).oPrintMask.PrinterType);
                                    // As on the device mask path, a producer writes the device's
                                    // dcBarcode data carrier before rendering.
                                    if (iTicketProducer != null && ((TDevice)FDevices[nDevice]).dcBarcode != null)
                                    {
                                        iTicketProducer.WriteDataCarrier(((TDevice)FDevices[nDevice]).dcBarcode);
                                    }
                                    // The barcode definitions are copied into a new list.
                                    // Assigning sBarcode through the list indexer compiles only
                                    // for a reference type, so the TBarcode objects in the TED
                                    // file itself get the ticket barcode as well.
                                    List<SkiMasks.TBarcode> barcodes = new List<SkiMasks.TBarcode>();
                                    if (((TTEDFile)FTEDFiles[nMask]).aBarcodeArrayFile != null)
                                    {
                                        barcodes.InsertRange(0, ((TTEDFile)FTEDFiles[nMask]).aBarcodeArrayFile);
                                        for (int l = 0; l <= barcodes.Count - 1; l++)
                                        {
                                            barcodes[l].sBarcode = oTrack.oTorvoZo.sBarcode;
                                        }
                                    }
                                    // A background bitmap from the TED file is added before the
                                    // mask items. It sits at the origin with a fixed size of 54 by
                                    // 86 mm, whatever the printer size.
                                    if (((TTEDFile)FTEDFiles[nMask]).oBitmap != null)
                                    {
                                        PrintMaskItemBitmap printMaskItemBitmap = new PrintMaskItemBitmap(((TTEDFile)FTEDFiles[nMask]).oBitmap, new PointF(0f, 0f), new SizeF(54f, 86f), 0f, Color.White);
                                        printMask2.Add(printMaskItemBitmap);
                                    }
                                    for (int l = 0; l <= ((TTEDFile)FTEDFiles[nMask]).oPrintMask.PrintMaskItems.Count - 1; l++)
                                    {
                                        printMask2.Add(((TTEDFile)FTEDFiles[nMask]).oPrintMask.PrintMaskItems[l]);
                                    }
                                    // Placeholder data matches the device mask path, plus aMaskVar
                                    // from the TED file. aMaskVarBitmap is assigned twice with the
                                    // same value.
                                    if (((TDevice)FDevices[nDevice]).lBarcodeMask)
                                    {
                                        printDataProvider.nChipID = 12;
                                    }
                                    else
                                    {
                                        printDataProvider.nChipID = oTrack.nChipID;
                                    }
                                    printDataProvider.sSerialNr = oTrack.sSerialNr;
                                    printDataProvider.nLuhnDigit = oTrack.nLuhnDigit;
                                    printDataProvider.nGrNr = nGrNr;
                                    printDataProvider.oVirtSki = FVirtSki;
                                    printDataProvider.vsCardInfo = FVirtSki.vsCardInfo;
                                    printDataProvider.aMaskVarBitmap = ((TTEDFile)FTEDFiles[nMask]).aMaskVarBitmap;
                                    printDataProvider.oTorvoZo = oTrack.oTorvoZo;
                                    printDataProvider.aMaskVar = ((TTEDFile)FTEDFiles[nMask]).aMaskVar;
                                    printDataProvider.aMaskVarBitmap = ((TTEDFile)FTEDFiles[nMask]).aMaskVarBitmap;
                                    PrintMask resolvedMask = PrintMaskHelper.ResolvePlaceHolders(printMask2, printDataProvider);
                                    // Text is rescaled as on the device mask path, here with the
                                    // file's nDPI: size 8 at 200 dpi on a 300 dpi printer becomes
                                    // 12. The render that follows passes zero offsets instead of
                                    // nXOffset and nYOffset.
                                    for (int l = 0; l <= resolvedMask.PrintMaskItems.Count - 1; l++)
                                    {
                                        if (resolvedMask.PrintMaskItems[l] is PrintMaskItemText && vResol != nMaskDPI)
                                        {
                                            PrintMaskItemText textItem = (PrintMaskItemText)resolvedMask.PrintMaskItems[l];
                                            Font font = textItem.Font;
                                            Font scaledFont = new Font(font.Name, (float)Convert.ToInt32((double)font.Size * vResol / nMaskDPI), font.Style, font.Unit);
                                            textItem.Font = scaledFont;
                                        }
                                    }
                                    bitmap = PrintMaskHelper.CreatePrintImage(resolvedMask, ticketPrinterCapabilities.Width, ticketPrinterCapabilities.Height, ticketPrinterCapabilities.HorizontalResolution, ticketPrinterCapabilities.VerticalResolution, 0f, 0f);
                                    // Barcodes are handled only for a producer, and each one marks
                                    // the sale as containing a barcode. Entries with flag bit 128
                                    // make AddBarcodes render into the bitmap by reference. The
                                    // others go out as data-carrier barcodes, using the
                                    // resolution, offsets and height captured before the offsets
                                    // were adjusted.
                                    if (iTicketProducer != null)
                                    {
                                        for (int l = 0; l <= barcodes.Count - 1; l++)
                                        {
                                            SkiMasks.TBarcode barcode = barcodes[l];
                                            FVSProd.contains_barcode = true;
                                            if ((barcodes[l].nFlags & 128u) == 128u)
                                            {
                                                self.AddBarcodes(ref resolvedMask, nDevice, nMask, vResol, nMaskDPI, ticketPrinterCapabilities, ref bitmap);
                                            }
                                            else
                                            {
                                                self.AddDataCarrierBarcode(nDevice, iTicketProducer, barcode, vResol, hOffset, vPrintOffset, nPrintHeight);
                                            }
                                        }
                                    }
                                    // On a WindowsPrinterDevice the file barcodes, if there are
                                    // any, are drawn directly onto the rendered bitmap.
                                    if (((TDevice)FDevices[nDevice]).oDevice is WindowsPrinterDevice && barcodes.Count > 0)
                                    {
                                        self.DrawBarcodesOnBitmap(nDevice, ref bitmap, barcodes, vResol, nMaskDPI);
                                    }
                                    // Here the rotation compares the TED mask width in printer
                                    // pixels with the printer height for both producer and
                                    // printer. nPrintRotation is not applied on this path.
                                    if ((int)(((TTEDFile)FTEDFiles[nMask]).oPrintMask.Width / 25.4 * vResol) == ticketPrinterCapabilities.Height)
                                    {
                                        bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                    }
                                    // Output uses the same producer buffer, or offset white canvas
                                    // and PrintTicket, as the device mask path.
                                    if (iTicketProducer != null)
                                    {
                                        iTicketProducer.UpdatePrintBuffer(bitmap);
                                    }
                                    else
                                    {
                                        tmpBitmap = new Bitmap(ticketPrinterCapabilities.Width, ticketPrinterCapabilities.Height, PixelFormat.Format24bppRgb);
                                        Graphics graphics = Graphics.FromImage(tmpBitmap);
                                        graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                                        graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                                        graphics.SmoothingMode = SmoothingMode.None;
                                        graphics.Clear(Color.White);
                                        graphics.DrawImage(bitmap, SkiMasks.__Global.MM2Pixel(ticketPrinterCapabilities.HorizontalResolution, ticketPrinterCapabilities.HorizontalOffset), SkiMasks.__Global.MM2Pixel(ticketPrinterCapabilities.VerticalResolution, ticketPrinterCapabilities.VerticalOffset), bitmap.Width, bitmap.Height);
                                        tmpBitmap.SetResolution((float)ticketPrinterCapabilities.HorizontalResolution, (float)ticketPrinterCapabilities.VerticalResolution);
                                        iTicketPrinter.PrintTicket(tmpBitmap, ticketPrintParams);
                                        tmpBitmap.Dispose();
                                        tmpBitmap = null;
                                    }
                                    // Demo mode builds a fresh mask named after the TED file at
                                    // vResol, holding only the demo picture. Its render is pushed
                                    // to the producer after the main image, and printMask2 then
                                    // holds that mask.
                                    if (((TDevice)FDevices[nDevice]).lDemoPrint)
                                    {
                                        Assembly executingAssembly = Assembly.GetExecutingAssembly();
                                        Stream stream;
                                        if ((int)((TDevice)FDevices[nDevice]).nTpTp == 4 || (int)((TDevice)FDevices[nDevice]).nTpTp == 2)
                                        {
                                            stream = executingAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoOPOS.jpg");
                                        }
                                        else
                                        {
                                            if (((TDevice)FDevices[nDevice]).lPrinterDriver)
                                            {
                                                stream = executingAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoPDCU.jpg");
                                            }
                                            else
                                            {
                                                stream = executingAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoCU.jpg");
                                            }
                                        }
                                        if (stream != null)
                                        {
                                            tmpBitmap = new Bitmap(stream);
                                            PrintMaskItemBitmap printMaskItemBitmap = new PrintMaskItemBitmap(tmpBitmap, new PointF((float)((ticketPrinterCapabilities.Width - tmpBitmap.Width) / vResol * 25.4 / 2.0), (float)((ticketPrinterCapabilities.Height - tmpBitmap.Height) / vResol * 25.4 - 2.0)), new SizeF((float)((double)tmpBitmap.Width / vResol * 25.4), (float)((double)tmpBitmap.Height / vResol * 25.4)), 0f, Color.White);
                                            printMask2 = new PrintMask(((TTEDFile)FTEDFiles[nMask]).oPrintMask.Name, ((TTEDFile)FTEDFiles[nMask]).oPrintMask.Description, (float)((double)ticketPrinterCapabilities.Width / vResol * 25.4), (float)((double)ticketPrinterCapabilities.Height / vResol * 25.4), ((TTEDFile)FTEDFiles[nMask]).oPrintMask.PrinterType);
                                            printMask2.Add(printMaskItemBitmap);
                                            bitmap.Dispose();
                                            bitmap = PrintMaskHelper.CreatePrintImage(printMask2, ticketPrinterCapabilities.Width, ticketPrinterCapabilities.Height, ticketPrinterCapabilities.HorizontalResolution, ticketPrinterCapabilities.VerticalResolution, 0f, 0f);
                                            printMask2.Remove(printMaskItemBitmap);
                                            iTicketProducer.UpdatePrintBuffer(bitmap);
                                            tmpBitmap.Dispose();
                                            tmpBitmap = null;
                                            stream.Dispose();
                                            stream = null;
                                        }
                                    }
                                }
                            }
                        }
                        // ProduceNow runs the buffered producer job. Only reaching this point sets
                        // the result to 0 and adds flag bit 1. The device's oBitmap is disposed
                        // and oPrintMask cleared, so a prepared image or mask serves one ticket,
                        // and the next call falls back to the TED file mask unless a new one is
                        // set.
                        if (iTicketProducer != null)
                        {
                            iTicketProducer.ProduceNow();
                        }
                        nResult = 0;
                        nSellFlags |= 1u;
                        if (((TDevice)FDevices[nDevice]).oBitmap != null)
                        {
                            ((TDevice)FDevices[nDevice]).oBitmap.Dispose();
                            ((TDevice)FDevices[nDevice]).oBitmap = null;
                        }
                        if (((TDevice)FDevices[nDevice]).oPrintMask != null)
                        {
                            ((TDevice)FDevices[nDevice]).oPrintMask = null;
                        }
                    }
                    catch (OposDeviceException ex)
                    {
                        // Each device exception type, and then any other exception, is turned into
                        // a result code by ErrorHandling. So the finalize and flag steps below run
                        // after every print attempt.
                        nResult = self.ErrorHandling(ex, "ProduceSkiTicket");
                    }
                    catch (Bll4DeviceException ex)
                    {
                        nResult = self.ErrorHandling(ex, "ProduceSkiTicket");
                    }
                    catch (DeviceException ex)
                    {
                        nResult = self.ErrorHandling(ex, "ProduceSkiTicket");
                    }
                    catch (Exception ex)
                    {
                        nResult = self.ErrorHandling(ex, "ProduceSkiTicket");
                    }
                    // FinalizeTicketProduction closes the producer session opened by
                    // InitializeTicketProduction, whether or not the run succeeded.
                    if (iTicketProducer != null)
                    {
                        iTicketProducer.FinalizeTicketProduction();
                    }
                    // A failed print run adds bit 2 to the layer bit, so 4 | 2 = 6. A completed
                    // run gives 4 | 1 = 5.
                    if (nResult < 0)
                    {
                        nSellFlags |= 2u;
                    }
                }
            }
            catch (OposDeviceException ex)
            {
                // The outer handlers cover the device exception types only. Any other exception
                // thrown outside the print step leaves the method without the closing steps below.
                nResult = self.ErrorHandling(ex, "ProduceSkiTicket");
            }
            catch (Bll4DeviceException ex)
            {
                nResult = self.ErrorHandling(ex, "ProduceSkiTicket");
            }
            catch (DeviceException ex)
            {
                nResult = self.ErrorHandling(ex, "ProduceSkiTicket");
            }

            // WriteSell records the sale with the chid stored in FVSProd, the serial passed to
            // CreateTicket, the ticket data and the accumulated flags.
            if (FVSProd != null)
            {
                self.WriteSell((int)FunktionType.FT_SELL, FVSProd.chid, sSerialNr, FVSProd, oTrack.oTorvoZo, nSellFlags);
            }
            // The last rendered image is disposed here, whether or not printing succeeded.
            if (bitmap != null)
            {
                bitmap.Dispose();
                bitmap = null;
            }
            // When no barcode was handed to a producer, barcode and bclfnr are blanked in the kept
            // FVSProd. This happens after WriteSell, so the record already written still carries
            // them.
            if (FVSProd != null && !FVSProd.contains_barcode)
            {
                FVSProd.barcode = "";
                FVSProd.bclfnr = 0;
            }
            // The stripe is dropped after its last ticket or after any failure. The next call then
            // skips feed-position handling until a new stripe is set.
            if (((TDevice)FDevices[nDevice]).oProdParams.TicketStripe != null && (((TDevice)FDevices[nDevice]).oProdParams.TicketStripe.IsLastTicket || nResult < 0))
            {
                ((TDevice)FDevices[nDevice]).oProdParams.TicketStripe = null;
            }
            // Any claim made above, for layer cleanup or for printing, is released here.
            if (((TDevice)FDevices[nDevice]).oDevice != null && ((TDevice)FDevices[nDevice]).oDevice.IsClaimed())
            {
                ((TDevice)FDevices[nDevice]).oDevice.Release();
            }
            // The final code is logged only with FDebug set. Early exits have already logged their
            // own codes.
            if (FDebug)
            {
                __Global.WriteLog(string.Format("ProduceSkiTicket={0}", nResult));
            }
            return nResult;
        }
    }
}
