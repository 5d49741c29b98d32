/*
 * Exposes the VirtSki operations of SDOpenDevice as handle-based entry points that report their
 * outcome as Int32 status codes instead of throwing. Every method except InitTorvozoLogin first
 * resolves the handle through CheckHandle and then checks that FVirtSki is not null and that the
 * security flags of the device entry in FDevices are set; the ticket methods and the mask-data
 * setters run these two checks in opposite orders. Creating a ticket, reading one and looking up a
 * barcode copy their results out of FVirtSki into the shared FVSProd object. That object is
 * created on first use and afterwards updated in place by each of these calls. The mask-data
 * setters build up the oUAD, oUKU, oBBN, oVAR and oKTS objects on FVirtSki one field at a time,
 * and ClearAllMaskData drops all of them so that the next setter call starts from a fresh object.
 */
using System;

using Zennenix.VirtSki;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;

namespace Torvozo.OEM4
{
    public partial class SDOpenDevice : ISDOpenDevice
    {
        #region VirtSki

        /// <summary>
        /// Runs the guards, asks FVirtSki to create a ticket, checks the result against
        /// CheckVirtSkiSecurity and then copies the card data into FVSProd. On success the
        /// non-negative CreateTicket result is passed back unchanged, whereas ReadVirtSkiImage
        /// reduces a successful read to 0.
        /// </summary>
        public Int32 CreateVirtSkiImage(Int32 nHandle, Int32 nGrNr, Int32 nKtNr, Int32 nKpNr, Int32 nLayerNr, Int32 nChipId, String sTID, Int32 nDay, Int32 nMonth, Int32 nYear, Int32 nHour, Int32 nMinute)
        {
            if (this.FDebug)
            {
                __Global.WriteLog("CreateVirtSkiImage()");
            }

            // A negative value from CheckHandle is passed back to the caller as is. A non-negative
            // value is used as the index into FDevices for the flag checks below.
            Int32 nDevice = this.CheckHandle(nHandle);
            if (nDevice < 0)
            {
                Int32 nRetVal = nDevice;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("CreateVirtSkiImage={0}", nRetVal));
                }
                return (nRetVal);
            }
            else if (FVirtSki == null)
            {
                // Unlike the other guards, this one returns without writing a debug log entry.
                Int32 nRetVal = -902;
                return (nRetVal);
            }
            else if ((this.IsSecurityOK(nHandle) == false) || (((TDevice)this.FDevices[nDevice]).lVirtSki == false) || (((TDevice)this.FDevices[nDevice]).lVirtualVS == false))
            {
                // -908 covers three cases: IsSecurityOK fails for the handle, the device entry
                // lacks lVirtSki, or it lacks lVirtualVS. The return code alone does not tell the
                // caller which one applied.
                Int32 nRetVal = -908;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("CreateVirtSkiImage(Sec)={0}", nRetVal));
                }
                return (nRetVal);
            }
            else if (this.FVirtSki.GetGSNR(nGrNr) <= 0)
            {
                // GetGSNR is checked before any ticket work. A result of zero counts as failure
                // just like a negative one, so only a positive value lets the method continue.
                Int32 nRetVal = -114;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("CreateVirtSkiImage(GsNr)={0}", nRetVal));
                }
                return (nRetVal);
            }

            Int32 retVal = -57;
            try
            {
                // Each date and time part is cast to UInt16 without a range check. In the default
                // unchecked context a negative input wraps, so -1 becomes 65535, while ordinary
                // values such as year 2024 or minute 59 pass through unchanged.
                retVal = this.FVirtSki.CreateTicket(nGrNr, nKtNr, nKpNr, nLayerNr, nChipId, sTID, (UInt16)nDay, (UInt16)nMonth, (UInt16)nYear, (UInt16)nHour, (UInt16)nMinute);
                if (retVal >= 0)
                {
                    // This second security check can only run after CreateTicket, because it uses
                    // the ktnr and kpnr that the call left in vsCardInfo. A refusal turns an
                    // otherwise successful result into -908 and skips the copy below.
                    if (this.CheckVirtSkiSecurity(nGrNr, this.FVirtSki.vsCardInfo.ktnr, this.FVirtSki.vsCardInfo.kpnr) == false)
                    {
                        retVal = -908;
                        if (this.FDebug)
                        {
                            __Global.WriteLog(String.Format("CreateVirtSkiImage(Create)={0}", retVal));
                        }
                    }
                }
                if (retVal >= 0)
                {
                    // FVSProd is shared with ReadVirtSkiImage and ReadBarcodeSerialNr and is
                    // reused rather than replaced. Any field this block does not write keeps the
                    // value left by an earlier call.
                    if (this.FVSProd == null)
                    {
                        this.FVSProd = new TVSProd();
                    }
                    this.FVSProd.chid = this.FVirtSki.vsCardInfo.chid;
                    this.FVSProd.repu = this.FVirtSki.vsCardInfo.repu;
                    this.FVSProd.anpu = this.FVirtSki.vsCardInfo.anpu;
                    this.FVSProd.rest = this.FVirtSki.vsCardInfo.rest;
                    this.FVSProd.ktnr = this.FVirtSki.vsCardInfo.ktnr;
                    this.FVSProd.likn = this.FVirtSki.vsCardInfo.likn;
                    this.FVSProd.wety = this.FVirtSki.vsCardInfo.wety;
                    this.FVSProd.ztty = this.FVirtSki.vsCardInfo.ztty;
                    this.FVSProd.ztwe = this.FVirtSki.vsCardInfo.ztwe;
                    this.FVSProd.kpnr = this.FVirtSki.vsCardInfo.kpnr;
                    this.FVSProd.rekn = this.FVirtSki.vsCardInfo.rekn;
                    this.FVSProd.fixb = this.FVirtSki.vsCardInfo.fixb;
                    this.FVSProd.varb = this.FVirtSki.vsCardInfo.varb;
                    this.FVSProd.kanr = this.FVirtSki.vsCardInfo.kanr;
                    this.FVSProd.lfnr = this.FVirtSki.vsCardInfo.lfnr;
                    this.FVSProd.depot = this.FVirtSki.vsCardInfo.depot;
                    this.FVSProd.ktbz = this.FVirtSki.GetKLIValue("ktbz", this.FVirtSki.vsCardInfo.ktnr);
                    this.FVSProd.lile = this.FVirtSki.GetKLIValue("lile", this.FVirtSki.vsCardInfo.ktnr);
                    this.FVSProd.kpbz = this.FVirtSki.GetKREValue("kpbz", this.FVirtSki.vsCardInfo.kpnr);
                    this.FVSProd.rele = this.FVirtSki.GetKREValue("rele", this.FVirtSki.vsCardInfo.kpnr);
                    // The image is rebuilt as a hex string, with each element converted to
                    // lowercase base 16 and padded to two characters. For example, the values 10,
                    // 255 and 3 give "0aff03". Resetting the field to empty first stops the
                    // previous call's image from being appended to.
                    this.FVSProd.image = "";
                    for (Int32 ixI = 0; ixI <= (this.FVirtSki.vsCardInfo.image.Length - 1); ixI++)
                    {
                        this.FVSProd.image = this.FVSProd.image + Convert.ToString(this.FVirtSki.vsCardInfo.image[ixI], 16).PadLeft(2, '0');
                    }
                    this.FVSProd.zone = this.FVirtSki.vsCardInfo.zone;
                    this.FVSProd.wety2 = this.FVirtSki.vsCardInfo.wety2;
                    this.FVSProd.ztty2 = this.FVirtSki.vsCardInfo.ztty2;
                    this.FVSProd.usec = this.FVirtSki.vsCardInfo.usec;
                    this.FVSProd.vipb = this.FVirtSki.vsCardInfo.vipb;
                    this.FVSProd.staffel = this.FVirtSki.vsCardInfo.staffel;
                    this.FVSProd.prody = this.FVirtSki.vsCardInfo.prody;
                    this.FVSProd.prodm = this.FVirtSki.vsCardInfo.prodm;
                    this.FVSProd.prodd = this.FVirtSki.vsCardInfo.prodd;
                    this.FVSProd.prodh = this.FVirtSki.vsCardInfo.prodh;
                    this.FVSProd.prodn = this.FVirtSki.vsCardInfo.prodn;
                    this.FVSProd.dvy = this.FVirtSki.vsCardInfo.dvy;
                    this.FVSProd.dvm = this.FVirtSki.vsCardInfo.dvm;
                    this.FVSProd.dvd = this.FVirtSki.vsCardInfo.dvd;
                    this.FVSProd.dvh = this.FVirtSki.vsCardInfo.dvh;
                    this.FVSProd.dvn = this.FVirtSki.vsCardInfo.dvn;
                    this.FVSProd.stid = this.FVirtSki.vsCardInfo.stid;
                    // beginn and ablauf are stored as Unix time through DateTimeToUnix rather than
                    // as DateTime values.
                    this.FVSProd.beginn = this.DateTimeToUnix(this.FVirtSki.vsCardInfo.dBeginn);
                    // The expiry date is computed from the raw image bytes, using the APID that
                    // GetAPID returns for the requested nKtNr. It is written to FVirtSki.dAblauf,
                    // and then ablauf is read from vsCardInfo.dAblauf.
                    Date expiryDate = DataCarrierHelper.ExpiryDateFromLayerData(this.FVirtSki.GetAPID(nKtNr), this.FVirtSki.vsCardInfo.image);
                    this.FVirtSki.dAblauf = expiryDate.DateTime;
                    this.FVSProd.ablauf = this.DateTimeToUnix(this.FVirtSki.vsCardInfo.dAblauf);
                    this.FVSProd.gsnr = this.FVirtSki.vsCardInfo.gsnr;
                    this.FVSProd.barcode = this.FVirtSki.vsCardInfo.barcode;
                    this.FVSProd.bclfnr = this.FVirtSki.vsCardInfo.bclfnr;
                    // permission joins chid, gsnr, kanr and lfnr with hyphens, with kanr padded to
                    // at least two digits by D2. For chid 5, gsnr 17, kanr 3 and lfnr 42 the
                    // result is "5-17-03-42".
                    this.FVSProd.permission = String.Concat(new object[] { this.FVSProd.chid, "-", this.FVSProd.gsnr, "-", this.FVSProd.kanr.ToString("D2"), "-", this.FVSProd.lfnr });
                    // contains_barcode is set to false after every successful create.
                    this.FVSProd.contains_barcode = false;
                }
            }
            catch (Bll4DeviceException e)
            {
                // Only these two exception types are mapped to a status code by ErrorHandling. Any
                // other exception leaves the method and reaches the caller.
                retVal = this.ErrorHandling(e, "CreateVirtSkiImage");
            }
            catch (DeviceException e)
            {
                retVal = this.ErrorHandling(e, "CreateVirtSkiImage");
            }

            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("CreateVirtSkiImage={0}", retVal));
            }
            return (retVal);
        }
  
        /// <summary>
        /// Reads an existing ticket from the supplied sImage instead of creating one. It uses the
        /// same guards, the same second security check and the same FVSProd copy as
        /// CreateVirtSkiImage, but on success it returns 0 rather than the ReadCard result.
        /// </summary>
        public Int32 ReadVirtSkiImage(Int32 nHandle, Int32 nGrNr, Int32 nAppl, Int32 nGes, Int32 nChipId, String sTID, String sImage)
        {
            if (this.FDebug)
            {
                // With FDebug on, every argument goes to the log, including sTID and the full
                // sImage string.
                __Global.WriteLog(String.Format("ReadVirtSkiImage({0},{1},{2},{3},{4},{5},{6})", nHandle, nGrNr, nAppl, nGes, nChipId, sTID, sImage));
            }

            Int32 nDevice = this.CheckHandle(nHandle);
            if (nDevice < 0)
            {
                Int32 nRetVal = nDevice;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("ReadVirtSkiImage={0}", nRetVal));
                }
                return (nRetVal);
            }
            else if (FVirtSki == null)
            {
                // Here too, -902 is returned without a log entry.
                Int32 nRetVal = -902;
                return (nRetVal);
            }
            else if ((this.IsSecurityOK(nHandle) == false) || (((TDevice)this.FDevices[nDevice]).lVirtSki == false) || (((TDevice)this.FDevices[nDevice]).lVirtualVS == false))
            {
                Int32 nRetVal = -908;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("ReadVirtSkiImage(Sec)={0}", nRetVal));
                }
                return (nRetVal);
            }
            else if (this.FVirtSki.GetGSNR(nGrNr) <= 0)
            {
                Int32 nRetVal = -114;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("ReadVirtSkiImage(GsNr)={0}", nRetVal));
                }
                return (nRetVal);
            }

            Int32 retVal = -57;
            try
            {
                // The third and fifth arguments are fixed at 0 and false. nAppl and nGes are
                // passed through as given, and nAppl is used again below for the expiry date.
                retVal = this.FVirtSki.ReadCard(nAppl, nGes, 0, nGrNr, false, nChipId, sTID, sImage);
                if (retVal >= 0)
                {
                    // As in CreateVirtSkiImage, the ktnr and kpnr for this check come from the
                    // card just read. A card whose values fail CheckVirtSkiSecurity is rejected
                    // with -908 even though ReadCard succeeded.
                    if (this.CheckVirtSkiSecurity(nGrNr, this.FVirtSki.vsCardInfo.ktnr, this.FVirtSki.vsCardInfo.kpnr) == false)
                    {
                        retVal = -908;
                        if (this.FDebug)
                        {
                            __Global.WriteLog(String.Format("ReadVirtSkiImage(Read)={0}", retVal));
                        }
                    }
                }
                if (retVal >= 0)
                {
                    if (this.FVSProd == null)
                    {
                        this.FVSProd = new TVSProd();
                    }
                    // The copied fields and their order match CreateVirtSkiImage field for field,
                    // including the two-digit lowercase hex encoding of the image.
                    this.FVSProd.chid = this.FVirtSki.vsCardInfo.chid;
                    this.FVSProd.repu = this.FVirtSki.vsCardInfo.repu;
                    this.FVSProd.anpu = this.FVirtSki.vsCardInfo.anpu;
                    this.FVSProd.rest = this.FVirtSki.vsCardInfo.rest;
                    this.FVSProd.ktnr = this.FVirtSki.vsCardInfo.ktnr;
                    this.FVSProd.likn = this.FVirtSki.vsCardInfo.likn;
                    this.FVSProd.wety = this.FVirtSki.vsCardInfo.wety;
                    this.FVSProd.ztty = this.FVirtSki.vsCardInfo.ztty;
                    this.FVSProd.ztwe = this.FVirtSki.vsCardInfo.ztwe;
                    this.FVSProd.kpnr = this.FVirtSki.vsCardInfo.kpnr;
                    this.FVSProd.rekn = this.FVirtSki.vsCardInfo.rekn;
                    this.FVSProd.fixb = this.FVirtSki.vsCardInfo.fixb;
                    this.FVSProd.varb = this.FVirtSki.vsCardInfo.varb;
                    this.FVSProd.kanr = this.FVirtSki.vsCardInfo.kanr;
                    this.FVSProd.lfnr = this.FVirtSki.vsCardInfo.lfnr;
                    this.FVSProd.depot = this.FVirtSki.vsCardInfo.depot;
                    this.FVSProd.ktbz = this.FVirtSki.GetKLIValue("ktbz", this.FVirtSki.vsCardInfo.ktnr);
                    this.FVSProd.lile = this.FVirtSki.GetKLIValue("lile", this.FVirtSki.vsCardInfo.ktnr);
                    this.FVSProd.kpbz = this.FVirtSki.GetKREValue("kpbz", this.FVirtSki.vsCardInfo.kpnr);
                    this.FVSProd.rele = this.FVirtSki.GetKREValue("rele", this.FVirtSki.vsCardInfo.kpnr);
                    this.FVSProd.image = "";
                    for (Int32 ixI = 0; ixI <= (this.FVirtSki.vsCardInfo.image.Length - 1); ixI++)
                    {
                        this.FVSProd.image = this.FVSProd.image + Convert.ToString(this.FVirtSki.vsCardInfo.image[ixI], 16).PadLeft(2, '0');
                    }
                    this.FVSProd.zone = this.FVirtSki.vsCardInfo.zone;
                    this.FVSProd.wety2 = this.FVirtSki.vsCardInfo.wety2;
                    this.FVSProd.ztty2 = this.FVirtSki.vsCardInfo.ztty2;
                    this.FVSProd.usec = this.FVirtSki.vsCardInfo.usec;
                    this.FVSProd.vipb = this.FVirtSki.vsCardInfo.vipb;
                    this.FVSProd.staffel = this.FVirtSki.vsCardInfo.staffel;
                    this.FVSProd.prody = this.FVirtSki.vsCardInfo.prody;
                    this.FVSProd.prodm = this.FVirtSki.vsCardInfo.prodm;
                    this.FVSProd.prodd = this.FVirtSki.vsCardInfo.prodd;
                    this.FVSProd.prodh = this.FVirtSki.vsCardInfo.prodh;
                    this.FVSProd.prodn = this.FVirtSki.vsCardInfo.prodn;
                    this.FVSProd.dvy = this.FVirtSki.vsCardInfo.dvy;
                    this.FVSProd.dvm = this.FVirtSki.vsCardInfo.dvm;
                    this.FVSProd.dvd = this.FVirtSki.vsCardInfo.dvd;
                    this.FVSProd.dvh = this.FVirtSki.vsCardInfo.dvh;
                    this.FVSProd.dvn = this.FVirtSki.vsCardInfo.dvn;
                    this.FVSProd.stid = this.FVirtSki.vsCardInfo.stid;
                    this.FVSProd.beginn = this.DateTimeToUnix(this.FVirtSki.vsCardInfo.dBeginn);
                    // Here the APID for the expiry date is the caller's nAppl, not a value looked
                    // up through GetAPID as in CreateVirtSkiImage.
                    Date expiryDate = DataCarrierHelper.ExpiryDateFromLayerData(nAppl, this.FVirtSki.vsCardInfo.image);
                    this.FVirtSki.dAblauf = expiryDate.DateTime;
                    this.FVSProd.ablauf = this.DateTimeToUnix(this.FVirtSki.vsCardInfo.dAblauf);
                    this.FVSProd.gsnr = this.FVirtSki.vsCardInfo.gsnr;
                    this.FVSProd.barcode = this.FVirtSki.vsCardInfo.barcode;
                    this.FVSProd.bclfnr = this.FVirtSki.vsCardInfo.bclfnr;
                    this.FVSProd.permission = String.Concat(new object[] { this.FVSProd.chid, "-", this.FVSProd.gsnr, "-", this.FVSProd.kanr.ToString("D2"), "-", this.FVSProd.lfnr });
                    this.FVSProd.contains_barcode = false;
                    // Any non-negative ReadCard result is normalised to 0 here, so a successful
                    // read always reports 0.
                    retVal = 0;
                }                
            }
            catch (Bll4DeviceException e)
            {
                retVal = this.ErrorHandling(e, "ReadVirtSkiImage");
            }
            catch (DeviceException e)
            {
                retVal = this.ErrorHandling(e, "ReadVirtSkiImage");
            }

            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("ReadVirtSkiImage={0}", retVal));
            }
            return (retVal);
        }

        /// <summary>
        /// Resolves a barcode string through GetBarCodeInfo into chid, ktnr and lfnr, and on
        /// success returns lfnr itself rather than 0. Unlike the two image methods it does no
        /// GetGSNR check, and nGrNr is only written to the debug log.
        /// </summary>
        public Int32 ReadBarcodeSerialNr(Int32 nHandle, Int32 nGrNr, String sBarcode)
        {
            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("ReadBarcodeSerialNr({0},{1},{2})", nHandle, nGrNr, sBarcode));
            }

            Int32 nDevice = this.CheckHandle(nHandle);
            if (nDevice < 0)
            {
                Int32 nRetVal = nDevice;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("ReadBarcodeSerialNr={0}", nRetVal));
                }
                return (nRetVal);
            }
            else if (FVirtSki == null)
            {
                Int32 nRetVal = -902;
                return (nRetVal);
            }
            else if ((this.IsSecurityOK(nHandle) == false) || (((TDevice)this.FDevices[nDevice]).lVirtSki == false) || (((TDevice)this.FDevices[nDevice]).lVirtualVS == false))
            {
                Int32 nRetVal = -908;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("ReadBarcodeSerialNr(Sec)={0}", nRetVal));
                }
                return (nRetVal);
            }            

            Int32 retVal = -57;
            try
            {
                // GetBarCodeInfo fills these three values through ref parameters. Because they
                // start at 0, any part the call does not set stays 0 in both the permission string
                // and the return value.
                Int32 chid = 0;
                Int32 ktnr = 0;
                Int32 lfnr = 0;
                retVal = this.FVirtSki.GetBarCodeInfo(sBarcode,ref chid,ref ktnr,ref lfnr);
                // Only a result of exactly 0 counts as success here. A positive result from
                // GetBarCodeInfo is returned unchanged and leaves FVSProd untouched.
                if (retVal == 0)
                {
                    if (this.FVSProd == null)
                    {
                        this.FVSProd = new TVSProd();
                    }
                    // Only bclfnr and permission are updated. Every other FVSProd field keeps
                    // whatever an earlier create or read left there, so after this call permission
                    // may no longer agree with the chid or gsnr stored in the same object.
                    this.FVSProd.bclfnr = lfnr;
                    // The permission uses the same four-part hyphen layout as the image methods,
                    // but its first part is the fixed text "12" and the barcode's chid moves to
                    // the second part. For example, chid 7, ktnr 4 and lfnr 1001 give
                    // "12-7-04-1001".
                    this.FVSProd.permission = "12" + "-" + chid.ToString() + "-" + ktnr.ToString("D2") + "-" + lfnr.ToString( );                    
                    // The caller gets the serial number itself as the result, so an lfnr of 0
                    // returns the same value the other methods use for plain success.
                    retVal = lfnr;
                }
            }
            catch (Bll4DeviceException e)
            {
                retVal = this.ErrorHandling(e, "ReadBarcodeSerialNr");
            }
            catch (DeviceException e)
            {
                retVal = this.ErrorHandling(e, "ReadBarcodeSerialNr");
            }


            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("ReadBarcodeSerialNr={0}", retVal));
            }
            return (retVal);
        }

        /// <summary>
        /// Returns the GetGSNR value for nGrNr after the usual handle and security checks. Unlike
        /// the ticket methods it only requires lVirtSki, not lVirtualVS. An exception of any type
        /// from GetGSNR becomes -114, the same code the ticket methods return when this value is
        /// not positive.
        /// </summary>
        public Int32 GetVirtSkiGsNr(Int32 nHandle, Int32 nGrNr)
        {
            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("GetVirtSkiGsNr({0},{1})", nHandle, nGrNr));
            }

            Int32 nDevice = this.CheckHandle(nHandle);
            if (nDevice < 0)
            {
                Int32 nRetVal = nDevice;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("GetVirtSkiGsNr={0}", nRetVal));
                }
                return (nRetVal);
            }
            else if (FVirtSki == null)
            {
                Int32 nRetVal = -902;
                return (nRetVal);
            }
            else if ((this.IsSecurityOK(nHandle) == false) || (((TDevice)this.FDevices[nDevice]).lVirtSki == false))
            {
                Int32 nRetVal = -908;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("GetVirtSkiGsNr(Sec)={0}", nRetVal));
                }
                return (nRetVal);
            }

            Int32 retVal;
            try
            {
                retVal = this.FVirtSki.GetGSNR(nGrNr);
            }
            catch (Exception)
            {
                retVal = -114;
            }

            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("GetVirtSkiGsNr={0}", retVal));
            }

            return (retVal);
        }

        /// <summary>
        /// Uses the same guard sequence and exception mapping as GetVirtSkiGsNr but returns GetKANR
        /// for nGrNr. The value is passed through without any sign check, so zero or a negative
        /// number from GetKANR reaches the caller as is.
        /// </summary>
        public Int32 GetVirtSkiKaNr(Int32 nHandle, Int32 nGrNr)
        {
            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("GetVirtSkiKaNr({0},{1})", nHandle, nGrNr));
            }

            Int32 nDevice = this.CheckHandle(nHandle);
            if (nDevice < 0)
            {
                Int32 nRetVal = nDevice;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("GetVirtSkiKaNr={0}", nRetVal));
                }
                return (nRetVal);
            }
            else if (FVirtSki == null)
            {
                Int32 nRetVal = -902;
                return (nRetVal);
            }
            else if ((this.IsSecurityOK(nHandle) == false) || (((TDevice)this.FDevices[nDevice]).lVirtSki == false))
            {
                Int32 nRetVal = -908;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("GetVirtSkiKaNr(Sec)={0}", nRetVal));
                }
                return (nRetVal);
            }

            Int32 retVal;
            try
            {
                retVal = this.FVirtSki.GetKANR(nGrNr);
            }
            catch (Exception)
            {
                retVal = -114;
            }

            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("GetVirtSkiKaNr={0}", retVal));
            }

            return (retVal);
        }

        /// <summary>
        /// Looks up one text value by table name and hands it back through sText; the return value
        /// reports only success or failure. There is no debug log on entry, and table names are
        /// compared case-sensitively, unlike in the mask-data setters.
        /// </summary>
        public Int32 GetVirtSkiText(Int32 nHandle, String sTable, String sField, Int32 nParam, Int32 nParam2, ref String sText)
        {
            Int32 nDevice = this.CheckHandle(nHandle);
            if (nDevice < 0)
            {
                Int32 nRetVal = nDevice;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("GetVirtSkiText={0}", nRetVal));
                }
                return (nRetVal);
            }
            else if (FVirtSki == null)
            {
                Int32 nRetVal = -902;
                return (nRetVal);
            }
            else if ((this.IsSecurityOK(nHandle) == false) || (((TDevice)this.FDevices[nDevice]).lVirtSki == false))
            {
                Int32 nRetVal = -908;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("GetVirtSkiText(Sec)={0}", nRetVal));
                }
                return (nRetVal);
            }

            Int32 nRetVal2;
            try
            {
                // An unknown table, or GGG or PSA with a field other than the ones listed, falls
                // through to the final branch. That branch sets sText to an empty string and still
                // returns 0, and a null sTable, matching no branch, ends up there too.
                if (sTable == "GGR")
                {
                    sText = this.FVirtSki.GetGGRValue(sField, nParam);
                }
                else if (sTable == "KGU")
                {
                    sText = this.FVirtSki.GetKGUValue(sField, nParam, nParam2);
                }
                else if (sTable == "KLI")
                {
                    sText = this.FVirtSki.GetKLIValue(sField, nParam);
                }
                else if (sTable == "KRE")
                {
                    sText = this.FVirtSki.GetKREValue(sField, nParam);
                }
                else if (sTable == "WFX")
                {
                    // nParam is narrowed to Int16 without a check, so in the default unchecked
                    // context 40000 becomes -25536. sField is not used for this table.
                    sText = this.FVirtSki.GetWFXValue((Int16)nParam);
                }
                else if (sTable == "PPO")
                {
                    sText = this.FVirtSki.GetPPOValue(sField, nParam);
                }
                else if (sTable == "MZZ")
                {
                    // nParam2 is narrowed to Byte, so 300 arrives as 44. sField is not passed on
                    // for MZZ.
                    sText = this.FVirtSki.GetMZZktvr(nParam, (Byte)nParam2);
                }
                else if (sTable == "GGG" && sField == "ktvr")
                {
                    // For GGG the field name selects which getter is called instead of being
                    // passed on, so only ktvr and ggbz give a value.
                    sText = this.FVirtSki.GetGGGktvr(nParam);
                }
                else if (sTable == "GGG" && sField == "ggbz")
                {
                    sText = this.FVirtSki.GetGGBZ(nParam);
                }
                else if (sTable == "PSA" && sField == "sabz")
                {
                    sText = this.FVirtSki.GetSABZ(nParam, nParam2);
                }
                else 
                {
                    sText = "";
                }                
                nRetVal2 = 0;
            }
            catch (Exception)
            {
                // Any exception gives -114. If the getter throws, the assignment never completes
                // and sText keeps the value it had before the call.
                nRetVal2 = -114;
            }
            return (nRetVal2);
        }
 
        /// <summary>
        /// Stores one string value into a field of the UAD, UKU, BBN or VAR object held on
        /// FVirtSki, creating that object first if it is null. Repeated calls therefore build up
        /// one object field by field until ClearAllMaskData runs. The security check runs before
        /// the FVirtSki null check, so a device without lVirtSki gets -908 even when FVirtSki is
        /// null.
        /// </summary>
        public Int32 SetMaskDataString(Int32 nHandle, String sTable, String sField, String sValue)
        {
            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("SetMaskDataString({0},{1},{2},{3})", nHandle, sTable, sField, sValue));
            }

            Int32 nDevice = this.CheckHandle(nHandle);
            if (nDevice < 0)
            {
                Int32 nRetVal = nDevice;
                if (this.FDebug)
                {
                    // The log prints nDevice, which holds the same value as nRetVal at this point.
                    __Global.WriteLog(String.Format("SetMaskDataString={0}", nDevice));
                }
                return (nRetVal);
            }
            else if ((this.IsSecurityOK(nHandle) == false) || (((TDevice)this.FDevices[nDevice]).lVirtSki == false))
            {
                Int32 nRetVal = -908;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("SetMaskDataString={0}", nRetVal));
                }
                return (nRetVal);
            }
            
            else if (this.FVirtSki == null)
            {
                Int32 nRetVal = -902;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("SetMaskDataString={0}", nRetVal));
                }
                return (nRetVal);
            }

            Int32 nRetVal2;
            try
            {
                nRetVal2 = 0;
                // The table name is upper-cased before comparison, so "uad" and "UAD" select the
                // same object. A null sTable throws inside the try and ends as -932.
                if (sTable.ToUpper() == "UAD")
                {
                    if (this.FVirtSki.oUAD == null)
                    {
                        this.FVirtSki.oUAD = new TUAD();
                    }
                    // SetProperty receives the target object as its first argument in addition to
                    // being called on it. Any exception it throws is turned into -932 by the catch
                    // below.
                    this.FVirtSki.oUAD.SetProperty(this.FVirtSki.oUAD,sField,sValue);
                }
                else if (sTable.ToUpper() == "UKU")
                {
                    if (this.FVirtSki.oUKU == null)
                    {
                        this.FVirtSki.oUKU = new TUKU();
                    }
                    this.FVirtSki.oUKU.SetProperty(this.FVirtSki.oUKU, sField, sValue);
                }
                else if (sTable.ToUpper() == "BBN")
                {
                    if (this.FVirtSki.oBBN == null)
                    {
                        this.FVirtSki.oBBN = new TBBN();
                    }
                    this.FVirtSki.oBBN.SetProperty(this.FVirtSki.oBBN, sField, sValue);
                }
                else if (sTable.ToUpper() == "VAR")
                {
                    if (this.FVirtSki.oVAR == null)
                    {
                        this.FVirtSki.oVAR = new TVAR();
                    }
                    this.FVirtSki.oVAR.SetProperty(this.FVirtSki.oVAR, sField, sValue);
                }
                else
                {
                    // An unsupported table gives the same -932 as a failing SetProperty, so the
                    // caller cannot tell the two cases apart.
                    nRetVal2 = -932;
                }                
            }
            catch (Exception)
            {
                nRetVal2 = -932;
            }
            return (nRetVal2);
        }

        /// <summary>
        /// Integer counterpart of SetMaskDataString, limited to the BBN table, with the value
        /// passed to SetProperty boxed as Object. It shares oBBN with SetMaskDataString, so string
        /// and integer BBN fields accumulate on the same object in any order.
        /// </summary>
        public Int32 SetMaskDataInteger(Int32 nHandle, String sTable, String sField, Int32 nValue)
        {
            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("SetMaskDataInteger({0},{1},{2},{3})", nHandle, sTable, sField, nValue));
            }

            Int32 nDevice = this.CheckHandle(nHandle);
            if (nDevice < 0)
            {
                Int32 nRetVal = nDevice;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("SetMaskDataInteger={0}", nDevice));
                }
                return (nRetVal);
            }
            else if ((this.IsSecurityOK(nHandle) == false) || (((TDevice)this.FDevices[nDevice]).lVirtSki == false))
            {
                Int32 nRetVal = -908;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("SetMaskDataInteger={0}", nRetVal));
                }
                return (nRetVal);
            }
            else if (this.FVirtSki == null)
            {
                Int32 nRetVal = -902;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("SetMaskDataInteger={0}", nRetVal));
                }
                return (nRetVal);
            }

            Int32 nRetVal2;
            try
            {
                nRetVal2 = 0;
                if (sTable.ToUpper() == "BBN")
                {
                    if (this.FVirtSki.oBBN == null)
                    {
                        this.FVirtSki.oBBN = new TBBN();
                    }
                    this.FVirtSki.oBBN.SetProperty(this.FVirtSki.oBBN, sField, (Object)nValue);
                }
                else
                {
                    nRetVal2 = -932;
                }
            }
            catch (Exception)
            {
                nRetVal2 = -932;
            }
            return (nRetVal2);
        }

        /// <summary>
        /// Double counterpart, limited to the KTS table. Neither of the other setters accepts KTS,
        /// so oKTS can only be filled through this method.
        /// </summary>
        public Int32 SetMaskDataDouble(Int32 nHandle, String sTable, String sField, Double nValue)
        {
            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("SetMaskDataDouble({0},{1},{2},{3})", nHandle, sTable, sField, nValue));
            }

            Int32 nDevice = this.CheckHandle(nHandle);
            if (nDevice < 0)
            {
                Int32 nRetVal = nDevice;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("SetMaskDataDouble={0}", nDevice));
                }
                return (nRetVal);
            }
            else if ((this.IsSecurityOK(nHandle) == false) || (((TDevice)this.FDevices[nDevice]).lVirtSki == false))
            {
                Int32 nRetVal = -908;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("SetMaskDataDouble={0}", nRetVal));
                }
                return (nRetVal);
            }
            else if (this.FVirtSki == null)
            {
                Int32 nRetVal = -902;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("SetMaskDataDouble={0}", nRetVal));
                }
                return (nRetVal);
            }

            Int32 nRetVal2;
            try
            {
                nRetVal2 = 0;
                if (sTable.ToUpper() == "KTS")
                {
                    if (this.FVirtSki.oKTS == null)
                    {
                        this.FVirtSki.oKTS = new TKTS();
                    }
                    this.FVirtSki.oKTS.SetProperty(this.FVirtSki.oKTS, sField, (Object)nValue);
                }
                else
                {
                    nRetVal2 = -932;
                }
            }
            catch (Exception)
            {
                nRetVal2 = -932;
            }
            return (nRetVal2);
        }

        /// <summary>
        /// Sets all five mask objects on FVirtSki to null so that the next setter call creates
        /// fresh ones. If the handle, security or FVirtSki check fails, nothing is cleared and the
        /// existing mask objects stay in place.
        /// </summary>
        public Int32 ClearAllMaskData(Int32 nHandle)
        {
            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("ClearAllMaskData({0})", nHandle));
            }

            Int32 nDevice = this.CheckHandle(nHandle);
            if (nDevice < 0)
            {
                Int32 nRetVal = nDevice;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("ClearAllMaskData={0}", nDevice));
                }
                return (nRetVal);
            }
            else if ((this.IsSecurityOK(nHandle) == false) || (((TDevice)this.FDevices[nDevice]).lVirtSki == false))
            {
                Int32 nRetVal = -908;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("ClearAllMaskData={0}", nRetVal));
                }
                return (nRetVal);                
            }
            else if (this.FVirtSki == null)
            {
                Int32 nRetVal = -902;
                if (this.FDebug)
                {
                    __Global.WriteLog(String.Format("ClearAllMaskData={0}", nRetVal));
                }
                return (nRetVal);
            }

            Int32 nRetVal2;
            try
            {
                if (this.FVirtSki.oUAD != null)
                {
                    this.FVirtSki.oUAD = null;
                }
                if (this.FVirtSki.oBBN != null)
                {
                    this.FVirtSki.oBBN = null;
                }
                if (this.FVirtSki.oUKU != null)
                {
                    this.FVirtSki.oUKU = null;
                }
                if (this.FVirtSki.oKTS != null)
                {
                    this.FVirtSki.oKTS = null;
                }
                if (this.FVirtSki.oVAR != null)
                {
                    this.FVirtSki.oVAR = null;
                }
                nRetVal2 = 0;
                            
            }            
            catch (Exception)
            {
                nRetVal2 = -932;
            }
            return (nRetVal2);
        }

        /// <summary>
        /// Stores a user name and password in __Global without taking a handle, validating either
        /// value or returning a status. The debug log shows the user name but replaces the password
        /// with asterisks.
        /// </summary>
        public void InitTorvozoLogin(String sUsername, String sPassword)
        {
            if (this.FDebug)
            {
                __Global.WriteLog(String.Format("InitTorvozoLogin({0},********)", sUsername));
            }
            __Global.sSD350User = sUsername;
            __Global.sSD350Pass = sPassword;
        }

        #endregion
    }
}
