/*
 * Writes ticket layers to chip cards, either through an IRFIDReader device or through the Bll4
 * object of a KeyDetectorDuo or KeyDetectorGate, and forwards device events to window handles as
 * posted messages. Devices and tracks are looked up by integer handle in FDevices and FTracks.
 * WriteTrackEx chooses between two paths from the device's lFreeSpace flag: a raw 40-byte image
 * with a header, or bit-level LayerData with an optional checksum pass. WriteSkiLayer splits an
 * already coded image into fixed and variable bits. Both writers claim an RFID device before
 * writing, release it afterwards, and turn any exception into their integer return code through
 * ErrorHandling. The remaining helpers match firmware files, parse '~'-delimited mask text and
 * count the mask lines that use a variable.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.ObjectModel;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Cryptography;
using Zennenix.VirtSki;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using BitArray = System.Collections.BitArray;

namespace Torvozo.OEM4
{
    [StructLayoutAttribute(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public partial class SDOpenDevice : Torvozo.OEM4.ISDOpenDevice
    {

        /// <summary>
        /// Creates a new layer when nTrackIdx is -1, otherwise overwrites the layer of directory
        /// entry nTrackIdx. nMH selects the mask read by GetDataFromCodingMask, and a non-zero nCS
        /// names the item that receives a checksum. Returns 0 on success, -115 when the track has
        /// no directory, or the ErrorHandling result for any exception.
        /// </summary>
        private int WriteTrackEx(int nH, int nTH, int nMH, int nTrackIdx, DateTime dExpiry, int nCS, uint nTimeout)
        {
            int nMRet = 0;

            byte[] h;
            byte[] m;

            BitArray bitDataPart;
            BitArray bitVariableDataPart;
            // Assigned only on the base-device path, to the Bll4 object of the attached key
            // detector.
            Bll4 hBll = null;

            // SkiPark cards skip the coding-mask step and the vendor/application header of the
            // raw-image path.
            bool isSkiParkCard = false;

            TDevice Device;
            TDataCarrier Track;
            Bll4.Directory directory;
            CardFlags cardFlags;

            int nApplID;
            int nCompID;

            try
            {
                Device = (TDevice)(FDevices[nH]);
                Track = (TDataCarrier)(FTracks[nTH]);
                nMRet = 0;

                // Per-device ids are used only when both are non-zero. If either is zero, both
                // fall back to the global pair, so ids from the two sources are never mixed.
                if ((Device.nApplID != 0) && (Device.nCompID != 0))
                {
                    nApplID = Device.nApplID;
                    nCompID = Device.nCompID;
                }
                else
                {
                    nApplID = __Global.nApplID;
                    nCompID = __Global.nCompID;
                }

                // Without a directory there is no layer table to write into, and the else branch
                // reports -115.
                if (Track.oDirectory != null)
                {
                    directory = Track.oDirectory;
                    cardFlags = DataCarrierHelper.CreateCardFlags(directory.ChipFlagsVersion, directory.ChipFlagsBytes);
                    // A null CardFlags counts as a non-SkiPark card.
                    isSkiParkCard = (cardFlags != null) && (cardFlags.FormatInfo == CardFlags.Format.SkiPark);

                    // With lFreeSpace set, the layer is sent as a 40-byte image plus a level/type
                    // byte and an expiry date. Otherwise the else branch builds Bll4.LayerData bit
                    // arrays and writes them with the application and company ids.
                    if (Device.lFreeSpace)
                    {
                        int nDataBitCount;
                        int nVariableBitCount;

                        nDataBitCount = 0;
                        nVariableBitCount = 0;

                        if (!isSkiParkCard)
                        {
                            // The coding mask is built at most once per track. A non-zero nMRet
                            // from this call makes the code below fall back to the raw image
                            // bytes.
                            if (Track.oCodingMask == null)
                            {
                                nMRet = this.LayerDataToCodingMask(nH, nTH, nApplID, Track.aImageData, false);
                            }
                            else
                            {
                                nMRet = 0;
                            }
                        }

                        if ((Track.oCodingMask != null) && (nMRet == 0))
                        {
                            // h receives the fixed data and m the variable data, each with its
                            // length in bits.
                            this.GetDataFromCodingMask(Track, nMH, out h, out nDataBitCount, out m, out nVariableBitCount);
                        }
                        else
                        {
                            // Fallback: the whole raw image is taken as fixed data and the
                            // variable part is empty.
                            h = new byte[Track.aImageData.Length];
                            for (int i = 0; i < Track.aImageData.Length; i++)
                            {
                                h[i] = Track.aImageData[i];
                            }
                            m = System.Text.Encoding.UTF8.GetBytes("");
                            nDataBitCount = h.Length * 8;
                            nVariableBitCount = 0;
                        }

                        // Byte 0 to byte 3 are overwritten by the header further down for
                        // non-SkiPark cards; the remaining bytes carry the layer data.
                        byte[] aHALimage = new byte[40];
                        for (int i = 0; i < aHALimage.Length; i++)
                        {
                            aHALimage[i] = 0x00;
                        }

                        if (!isSkiParkCard && (Track.oCodingMask != null) && (nMRet == 0))
                        {
                            // Because h starts at offset 2, its first two bytes land on positions
                            // 2 and 3, which the header written later replaces.
                            h.CopyTo(aHALimage, 2);
                        }
                        else
                        {
                            // SkiPark images are copied unchanged from offset 0. For other cards,
                            // copying starts at source index 2 and writes to index i + 2.
                            int nStart = isSkiParkCard ? 0 : 2;
                            for (int i = nStart; i < Track.aImageData.Length; i++)
                            {
                                aHALimage[i + nStart] = Track.aImageData[i];
                            }
                        }

                        // 30.12.1899 is the sentinel for "no expiry given". An expiry is then
                        // derived, because the layer write needs one.
                        if (dExpiry == (new DateTime(1899, 12, 30))) // Ticket Traits (ASW08) could not be build from NET if no expiration date is present => set it to 30.12.1899
                        {
                            if (!isSkiParkCard)
                            {
                                if (Track.aImageData.Length >= 2)
                                {
                                    // The day is the top five bits of byte 1 (0..31). Byte 0 is
                                    // read as a count of months from January of the base year
                                    // 1996, and that count repeats every 256 months.
                                    int day1 = Track.aImageData[1] >> 3;     // bit5..bit0
                                    int mon = Track.aImageData[0];           // bit11..bit8
                                    int year = 0;
                                    int mon1 = 0;

                                    // Each pass adds 256 months until the year is at most nine
                                    // years behind the current year, or exactly ten years behind
                                    // with a month of 9 or later. For example, byte 0 = 30 first
                                    // gives base year + 2, month 7. If that is too old, 286 gives
                                    // base year + 23, month 11.
                                    do
                                    {
                                        mon1 = mon;
                                        year = mon1 / 12;
                                        mon1 = mon1 % 12 + 1;
                                        year += 1996;
                                        mon += 0x100;

                                    } while (!((Date.Now.Year - year <= 9) || ((Date.Now.Year - year == 10) && (mon1 >= 9))));

                                    // A day value of 0, or one beyond the month's length, makes
                                    // the DateTime constructor throw, which ends in the
                                    // System.Exception handler.
                                    dExpiry = new DateTime(year, mon1, day1);
                                }
                                else
                                {
                                    dExpiry = new DateTime(1996, 1, 1);
                                }
                            }
                            else
                            {
                                // For SkiPark cards the expiry comes from the layer data through
                                // the helper rather than from the first two bytes.
                                Date layerExpiry = DataCarrierHelper.ExpiryDateFromLayerData(nApplID, Track.aImageData);
                                dExpiry = layerExpiry.DateTime;
                            }
                        }

                        if (!isSkiParkCard)
                        {
                            // Packs a 10-bit vendor id, a 9-bit application id and a 13-bit
                            // company id into 32 bits, most significant first. Example: vendor 5,
                            // application 10, company 300 gives 0x01, 0x41, 0x41, 0x2C.
                            aHALimage[0] = (byte)(__Global.nVendID >> 2);
                            aHALimage[1] = (byte)(((__Global.nVendID & 0x03) << 6) + (nApplID >> 3));
                            aHALimage[2] = (byte)(((nApplID & 0x07) << 5) + (nCompID >> 8));
                            aHALimage[3] = (byte)(nCompID & 0xff);
                        }

                        byte bHalLvlType = 0x00;

                        // Bits 0-1 hold 1 for a new layer or keep the existing layer's directory
                        // flags; bits 2 and up hold the segment type. Example: a new layer with
                        // segment type 3 gives 13.
                        if (nTrackIdx == -1)
                        {
                            bHalLvlType = (byte)(1 + (Track.nSegmentType << 2));
                        }
                        else
                        {
                            bHalLvlType = (byte)((Track.oFSLayerBll4.DirectoryFlags & 3) + (Track.nSegmentType << 2));
                        }

                        Date halExpDate = new Date(dExpiry);

                        if (Device.oDevice != null)
                        {
                            // The claim is released after the catch handlers, also when the write
                            // fails.
                            Device.oDevice.Claim();
                            IRFIDReader rfidDevice = (IRFIDReader)Device.oDevice;

                            if (nTrackIdx == -1)
                            {
                                rfidDevice.CreateLayer(Track.oFSDirectory, bHalLvlType, halExpDate, aHALimage);
                            }
                            else
                            {
                                // The layer number comes from the FS directory entry at nTrackIdx.
                                rfidDevice.WriteLayer(Track.oFSDirectory, bHalLvlType, Track.oFSDirectory.DirectoryEntries[nTrackIdx].LayerNumber, halExpDate, aHALimage);
                            }
                        }
                        else if (Device.oBaseDevice != null)
                        {
                            // Any base device that is not a KeyDetectorDuo is cast to
                            // KeyDetectorGate. Another type throws InvalidCastException, which the
                            // handlers below turn into a return code.
                            if (Device.oBaseDevice is KeyDetectorDuo)
                            {
                                hBll = ((KeyDetectorDuo)Device.oBaseDevice).Bll4Device;
                            }
                            else
                            {
                                hBll = ((KeyDetectorGate)Device.oBaseDevice).Bll4Device;
                            }
                            if (nTrackIdx == -1)
                            {
                                hBll.CreateLayer(Track.oFSDirectory, bHalLvlType, halExpDate, aHALimage);
                            }
                            else
                            {
                                hBll.WriteLayer(Track.oFSDirectory, bHalLvlType, Track.oFSDirectory.DirectoryEntries[nTrackIdx].LayerNumber, halExpDate, aHALimage);
                            }
                        }

                        // Reached only after the write returned. A mask-building error above only
                        // switched to the raw-image copy, so the result here is 0.
                        nMRet = 0;
                    }
                    else // kein freier Platz verfügbar
                    {
                        int nDataBitCount;
                        int nVariableBitCount;

                        nDataBitCount = 0;
                        nVariableBitCount = 0;

                        // Stays 1 unless a checksum item of at least 4 bits exists; then a second
                        // pass re-reads the data with the computed checksum in place.
                        int nMaxTries = 1;
                        byte bCheckSum = 0;
                        int nVariableDimension = -1;
                        int nTry = 0;
                        bool hasVariableLength = false;

                        do
                        {
                            nTry++;

                            // Only the first pass may build the coding mask; the second pass
                            // reuses it.
                            if (nTry == 1)
                            {
                                if (Track.oCodingMask == null)
                                {
                                    nMRet = this.LayerDataToCodingMask(nH, nTH, nApplID, Track.aImageData, false);
                                }
                                else
                                {
                                    nMRet = 0;
                                }
                            }
                            else
                            {
                                nMRet = 0;
                            }

                            if ((Track.oCodingMask != null) && (nMRet == 0))
                            {
                                if (nCS != 0)
                                {
                                    if (nTry == 1)
                                    {
                                        // The checksum needs at least 4 bits. It is first set to 0
                                        // so that the checksum is computed over data that has a
                                        // zero in its own field.
                                        nVariableDimension = this.FindVarDimension(Track.nHandle, nCS);
                                        if (nVariableDimension >= 4)
                                        {
                                            if (this.SetIData(Device.nHandle, nCS, 0, true) == 0)
                                            {
                                                nMaxTries = 2; // ... with Checksum
                                            }
                                        }
                                    }
                                    else // Checksum eintragen
                                    {
                                        // Second pass: stores the checksum computed in the first
                                        // pass, so that GetDataFromCodingMask below returns data
                                        // containing it.
                                        this.SetIData(Device.nHandle, nCS, bCheckSum, true);
                                    }
                                }

                                this.GetDataFromCodingMask(Track, nMH, out h, out nDataBitCount, out m, out nVariableBitCount);
                            }
                            else
                            {
                                h = new byte[Track.aImageData.Length];
                                for (int i = 0; i < Track.aImageData.Length; i++)
                                {
                                    h[i] = Track.aImageData[i];
                                }
                                m = System.Text.Encoding.UTF8.GetBytes("");
                                nDataBitCount = h.Length * 8;
                                nVariableBitCount = 0;
                            }

                            hasVariableLength = false;
                            // hasVariableLength is always false here, so the expiry is written as
                            // fixed data.
                            if (dExpiry != new DateTime(1899, 12, 30))
                            {
                                Date expiryDate = new Date(dExpiry);
                                DataCarrierHelper.FillFixDataWithExpirationDate(ref h, expiryDate, hasVariableLength);
                            }
                            else // Ticket Traits (ASW08) could not be build from NET if no expiration date is present => set this fix data to 1.1.1996
                            {
                                if (Track.aImageData.Length >= 2)
                                {
                                    int day1 = Track.aImageData[1] >> 3;     // bit5..bit0
                                    int mon = Track.aImageData[0];           // bit11..bit8
                                    int year = 0;
                                    int mon1 = 0;

                                    do
                                    {
                                        mon1 = mon;
                                        year = mon1 / 12;
                                        mon1 = mon1 % 12 + 1;
                                        year += 1996;
                                        mon += 0x100;

                                    } while (!((Date.Now.Year - year <= 9) || ((Date.Now.Year - year == 10) && (mon1 >= 9))));

                                    dExpiry = new DateTime(year, mon1, day1);
                                }
                                else
                                {
                                    dExpiry = new DateTime(1996, 1, 1);
                                }

                                // The first two bytes are cleared before
                                // FillFixDataWithExpirationDate fills in the derived expiry.
                                h[0] = 0;
                                h[1] = 0;
                                Date expiryDate = new Date(dExpiry);
                                DataCarrierHelper.FillFixDataWithExpirationDate(ref h, expiryDate, hasVariableLength);
                            }

                            // BitArray takes each byte least significant bit first. Setting Length
                            // truncates to the mask's bit count, or pads with false bits.
                            bitDataPart = new BitArray(h);
                            bitDataPart.Length = nDataBitCount;
                            bitVariableDataPart = new BitArray(m);
                            bitVariableDataPart.Length = nVariableBitCount;

                            // Runs only in the first pass of a checksum write. It computes the
                            // checksum that the second pass stores.
                            if ((nMaxTries == 2) && (nTry == 1))
                            {
                                BitArray extendedBits = AppendBitArray(bitDataPart, bitVariableDataPart);
                                if ((extendedBits.Length % 8) != 0)
                                {
                                    // Lengthens the bits by their remainder modulo 8; for example,
                                    // 100 bits get 4 more, giving 104. The array size below rounds
                                    // up anyway, so 104 bits make 13 data bytes plus 4.
                                    extendedBits.Length = extendedBits.Length + (extendedBits.Length % 8);
                                }
                                byte[] bHQDEHTImage = new byte[(int)Math.Ceiling((double)extendedBits.Length / 8) + 4];

                                extendedBits.CopyTo(bHQDEHTImage, 4);
                                // The card's serial number takes the first four bytes, most
                                // significant byte first, so the checksum is bound to this card.
                                bHQDEHTImage[0] = (byte)(((directory.SerialNumber >> 24) & 0xff));
                                bHQDEHTImage[1] = (byte)(((directory.SerialNumber >> 16) & 0xff));
                                bHQDEHTImage[2] = (byte)(((directory.SerialNumber >> 8) & 0xff));
                                bHQDEHTImage[3] = (byte)(directory.SerialNumber & 0xff);

                                // XOR over serial and data bytes. bCheckSum starts at 0 and is
                                // accumulated only once, because this block runs only in the first
                                // pass.
                                for (int i = 0; i < bHQDEHTImage.Length; i++)
                                {
                                    bCheckSum ^= bHQDEHTImage[i];
                                }
                                // Fields of 4 to 7 bits get a folded nibble. For example, 0xA7
                                // becomes 0x7 ^ 0xA = 0xD.
                                if (nVariableDimension < 8)
                                {
                                    bCheckSum = (byte)(((bCheckSum & 0x0F) ^ (bCheckSum >> 4)));
                                }
                            }
                        } while (nTry < nMaxTries);

                        // After the loop, bitDataPart and bitVariableDataPart hold the last pass,
                        // which contains the checksum when there were two passes.
                        Bll4.LayerData layerDataStuct = new Bll4.LayerData();
                        layerDataStuct.SetDataBits(bitDataPart);
                        layerDataStuct.SetVariableDataBits(bitVariableDataPart);


                        if (Device.oDevice != null)
                        {

                            Device.oDevice.Claim();
                            IRFIDReader rfidDevice = (IRFIDReader)Device.oDevice;
                            if (nTrackIdx == -1)
                            {
                                // This path passes oDirectory and the ids, whereas the free-space
                                // path passes oFSDirectory and a prebuilt header.
                                rfidDevice.CreateLayer(((TDataCarrier)FTracks[nTH]).oDirectory, nApplID, nCompID, layerDataStuct, Bll4.WriteFlags.None);
                            }
                            else
                            {
                                rfidDevice.WriteLayer(((TDataCarrier)FTracks[nTH]).oDirectory, ((Collection<Bll4.DirectoryEntry>)(((TDataCarrier)FTracks[nTH]).oDirectory.DirectoryEntries))[nTrackIdx].LayerNumber, nApplID, nCompID, layerDataStuct, Bll4.WriteFlags.None);
                            }
                        }
                        else if (Device.oBaseDevice != null)
                        {
                            if (Device.oBaseDevice is KeyDetectorDuo)
                            {
                                hBll = ((KeyDetectorDuo)Device.oBaseDevice).Bll4Device;
                            }
                            else
                            {
                                hBll = ((KeyDetectorGate)Device.oBaseDevice).Bll4Device;
                            }

                            if (nTrackIdx == -1)
                            {
                                hBll.CreateLayer(((TDataCarrier)FTracks[nTH]).oDirectory, nApplID, nCompID, layerDataStuct, Bll4.WriteFlags.None);
                            }
                            else
                            {
                                hBll.WriteLayer(((TDataCarrier)FTracks[nTH]).oDirectory, ((Collection<Bll4.DirectoryEntry>)(((TDataCarrier)FTracks[nTH]).oDirectory.DirectoryEntries))[nTrackIdx].LayerNumber, nApplID, nCompID, layerDataStuct, Bll4.WriteFlags.None);
                            }
                        }
                    }
                }

                else
                {
                    // -115 is returned to the caller as the code for a track that does not exist.
                    nMRet = -115; // SPAWRONGTRACKSPEC: track doesn't exist
                   
                }
            }
            catch (OposDeviceException oex)
            {
                // Each exception type goes to ErrorHandling together with the method name, and its
                // result becomes the return value.
                nMRet = this.ErrorHandling(oex, "WriteTrackEx");
            }
            #pragma warning disable
            catch (Bll4DeviceException bex)
            {
                nMRet = this.ErrorHandling(bex, "WriteTrackEx");
            }
            catch (DeviceException hex)
            {
                nMRet = this.ErrorHandling(hex, "WriteTrackEx");
            }
            catch (System.Exception ex)
            {
                nMRet = this.ErrorHandling(ex, "WriteTrackEx");
            }
            #pragma warning restore
            // Releases the claim only if one is held, which covers exceptions thrown before or
            // after Claim.
            if (((TDevice)FDevices[nH]).oDevice != null && ((TDevice)FDevices[nH]).oDevice.IsClaimed())
            {
                ((TDevice)FDevices[nH]).oDevice.Release();
            }
            return nMRet;
        }

        /// <summary>
        /// Chip ids 0-3, 7 and 20 and above count as ISO; only these get the split into 108 fixed
        /// bits and a variable part in WriteSkiLayer.
        /// </summary>
        private bool IsISO(int nChipID)
        {
            return ((nChipID >= 20) || (nChipID == 7) || (nChipID <= 3));
        }
         
        /// <summary>
        /// Writes a ready-coded ski image to layer 0 of the track's directory. Nothing is written
        /// when the device's lFreeSpace is set, and 0 is then returned.
        /// </summary>
        private int WriteSkiLayer(int nH, int nTH, int nAppl, int nGes, byte[] aImage, int nSizeInBits)
        {
            const int FIX_LEN = 108;
            int nMRet = 0;
            Bll4 hBll = null;

            try
            {
                int nFixDataLength = 0;
                int nVarDataLength = 0;
                byte[] aVarData;

                // Logs the application id and the image as two-digit lowercase hex per byte.
                if (FDebug)
                {
                    __Global.WriteLog("Appl-ID: " + nAppl.ToString());
                    string sCoded = null;
                    for (int i = 0; i < aImage.Length; i++)
                        sCoded += Convert.ToString(aImage[i], 16).PadLeft(2, '0');
                    __Global.WriteLog("Coded  : " + sCoded);
                }

                // ISO chips split the image after 108 fixed bits. Other chips treat all
                // nSizeInBits as fixed data with no variable part.
                if (this.IsISO(((TDataCarrier)FTracks[nTH]).nChipID))
                {
                    nFixDataLength = FIX_LEN;
                    nVarDataLength = nSizeInBits - FIX_LEN;
                }
                else
                {
                    nFixDataLength = nSizeInBits;
                    nVarDataLength = 0;
                }

                if (FDebug)
                {
                    __Global.WriteLog("FixBits: " + nFixDataLength.ToString());
                    __Global.WriteLog("VarBits: " + nVarDataLength.ToString());
                }

                // Rounds up to whole bytes. For example, 130 bits on an ISO chip leave 22 variable
                // bits, which take 3 bytes.
                int LengthBytes = nVarDataLength / 8;
                if ((nVarDataLength % 8) != 0)
                    LengthBytes++;
                aVarData = new byte[LengthBytes];

                // On a byte boundary, the variable bytes are copied as they are, starting right
                // after the fixed bytes.
                if ((nFixDataLength % 8) == 0)
                {
                    for (int i = 0; i < aVarData.Length; i++)
                        aVarData[i] = aImage[(nFixDataLength / 8) + i];
                }
                else
                {
                    // image contains data padded with "0" at the end, so if the remaining does not fill a 
                    // full byte we need to remove the padding
                    int nShiftBits = 8 - (nFixDataLength % 8);
                    // The bits are packed most significant first. For 108 fixed bits, the shift is
                    // 4, so each variable byte is the low nibble of image byte 13 + i followed by
                    // the high nibble of byte 14 + i. Past the image end, the low bits stay 0.
                    for (int i = 0; i < aVarData.Length; i++)
                    {
                        aVarData[i] = (byte)(((uint)aImage[(nFixDataLength / 8) + i]) << (8 - nShiftBits));
                        if (((nFixDataLength / 8) + i + 1) < aImage.Length)
                            aVarData[i] = (byte)(aVarData[i] | (aImage[(nFixDataLength / 8) + i + 1] >> nShiftBits));
                    }
                }
                TDevice d = (TDevice)FDevices[nH];
                nMRet = 0;
                if (d.oDevice != null)
                {
                    d.oDevice.Claim();
                    if (((TDevice)FDevices[nH]).lFreeSpace == false)
                    {
                        IRFIDReader rfidDevice = (IRFIDReader)d.oDevice;
                        Bll4.LayerData layerDataStuct = new Bll4.LayerData(aImage, nFixDataLength, aVarData, nVarDataLength);
                        // Always layer 0, unlike WriteTrackEx, which takes the layer number from a
                        // directory entry.
                        rfidDevice.WriteLayer(((TDataCarrier)FTracks[nTH]).oDirectory, 0, nAppl, nGes, layerDataStuct, Bll4.WriteFlags.None);
                        
                    }
                }
                else
                {
                    // Non-RFID devices use the Bll4 object of the key detector; any type other
                    // than KeyDetectorDuo is cast to KeyDetectorGate.
                    if (d.oBaseDevice is KeyDetectorDuo)
                    {
                        hBll = ((KeyDetectorDuo)d.oBaseDevice).Bll4Device;
                    }
                    else
                    {
                        hBll = ((KeyDetectorGate)d.oBaseDevice).Bll4Device;
                    }

                    if (((TDevice)FDevices[nH]).lFreeSpace == false)
                    {
                        Bll4.LayerData layerDataStuct = new Bll4.LayerData(aImage, nFixDataLength, aVarData, nVarDataLength);
                        hBll.WriteLayer(((TDataCarrier)FTracks[nTH]).oDirectory, 0, nAppl, nGes, layerDataStuct, Bll4.WriteFlags.None);
                        
                    }
                }
            }
            catch (Bll4DeviceException bex)
            {
                nMRet = this.ErrorHandling(bex, "WriteSkiLayer");
            }
            catch (OposDeviceException oex)
            {
                nMRet = this.ErrorHandling(oex, "WriteSkiLayer");
            }
            catch (DeviceException hex)
            {
                nMRet = this.ErrorHandling(hex, "WriteSkiLayer");
            }
            catch (System.Exception ex)
            {
                nMRet = this.ErrorHandling(ex, "WriteSkiLayer");
            }
            if (((TDevice)FDevices[nH]).oDevice != null && ((TDevice)FDevices[nH]).oDevice.IsClaimed())
            {
                ((TDevice)FDevices[nH]).oDevice.Release();
            }
            return nMRet;
        }

        /// <summary>
        /// Returns true when the device offers an update whose file name matches sFilename, and
        /// then sets nSubDeviceId from it (0 if none is given). Only the folder of sFilename is
        /// searched.
        /// </summary>
        private bool CheckFirmwareFile(int nH, string sFilename, ref int nSubDeviceId)
        {
            IUpdatable dev;
            bool bRet = false;

            // A device that is not IUpdatable gives null here, and the call below then throws;
            // there is no handler in this method, so the exception reaches the caller.
            dev = ((TDevice)FDevices[nH]).oDevice as IUpdatable;
            Collection<FirmwareUpdate> col = dev.CheckFirmwareUpdate(System.IO.Path.GetDirectoryName(sFilename));

            if (col.Count > 0)
            {
                foreach (FirmwareUpdate fwu in col)
                {
                    // Only file names are compared, case-insensitively, so a match in the searched
                    // folder counts regardless of the path that CheckFirmwareUpdate reports.
                    if (System.IO.Path.GetFileName(fwu.FileName).ToLower() == System.IO.Path.GetFileName(sFilename).ToLower())
                    {
                        string tmp = "Firmware Update: " + fwu.FileName;

                        if (fwu.DeviceDescription != null)
                            tmp += " DeviceType:" + fwu.DeviceDescription;
                        if (fwu.SubDeviceId.HasValue)
                            nSubDeviceId = (int)fwu.SubDeviceId;
                        else
                            nSubDeviceId = 0;
                        tmp += " SubDeviceId: " + nSubDeviceId;
                        if (fwu.InstalledFirmwareVersion != null)
                            tmp += " Version:" + fwu.InstalledFirmwareVersion;
                        if (fwu.FileVersion != null)
                            tmp += " -> " + fwu.FileVersion;

                        if (FDebug) __Global.WriteLog(tmp);
                        bRet = true;
                        // The first match wins; later entries are not inspected.
                        break;
                    }
                }
            }
            else
            {
                // If updates exist but none matches, nSubDeviceId keeps the caller's value and
                // false is returned.
                nSubDeviceId = 0;
            }

            return (bRet);
        }

        /// <summary>
        /// Posts download progress to the global window, with the state (1 to 4) as the first value
        /// and the percentage as the second.
        /// </summary>
        private void Device_NotifySent(object sender, NotifySentEventArgs args)
        {
            int nState = 0;
            DownloadNotifyEventArgs dArgs = args as DownloadNotifyEventArgs;
            
            if (dArgs != null)
            {
                // States not listed here are posted as 0.
                switch (dArgs.DownloadState)
                {
                    case DownloadNotifyEventArgs.State.Enter:
                        nState = 1;
                        break;
                    case DownloadNotifyEventArgs.State.Download:
                        nState = 2;
                        break;
                    case DownloadNotifyEventArgs.State.Reconnect:
                        nState = 3;
                        break;
                    case DownloadNotifyEventArgs.State.Exit:
                        nState = 4;
                        break;
                }

                int percentageDone = (int)dArgs.PercentageDone;

                // Nothing is posted unless a window handle greater than 0 has been set.
                if (__Global.nGlobalWindowHandle > 0)
                {
                    __Global.PostMessage((int)__Global.nGlobalWindowHandle, __Global.nGlobalMessage, nState, percentageDone);
                }
            }
        }

        /// <summary>
        /// Power changes go to the device window with the power state and 0 as the second value.
        /// The ticket events use 1 and 2 there, so the receiver can tell the three apart.
        /// </summary>
        private void Device_StateChanged(object sender, StateChangedEventArgs args)
        {
            PowerStateChangedEventArgs pEvent = args as PowerStateChangedEventArgs;
            if ((pEvent != null) && (__Global.nGlobalDeviceWindowHandle != 0))
            {
                int nState = (int)pEvent.PowerState;
                __Global.PostMessage((int)__Global.nGlobalDeviceWindowHandle, __Global.nGlobalDeviceMessage, nState, 0);
            }
        }

        /// <summary>
        /// Posts the ticket position with 1 as the second value, meaning inserted.
        /// </summary>
        private void TicketInsertedEvent(object sender, TicketInsertedEventArgs args)
        {
            TicketInsertedEventArgs e = args as TicketInsertedEventArgs;
            if ((e != null) && (__Global.nGlobalDeviceWindowHandle != 0))
            {
                __Global.PostMessage((int)__Global.nGlobalDeviceWindowHandle, __Global.nGlobalDeviceMessage, (int)(e.Position), 1);
            }
        }

        /// <summary>
        /// Posts the ticket position with 2 as the second value, meaning removed.
        /// </summary>
        private void TicketRemovedEvent(object sender, TicketRemovedEventArgs args)
        {
            TicketRemovedEventArgs e = args as TicketRemovedEventArgs;
            if ((e != null) && (__Global.nGlobalDeviceWindowHandle != 0))
            {
                __Global.PostMessage((int)__Global.nGlobalDeviceWindowHandle, __Global.nGlobalDeviceMessage, (int)(e.Position), 2);
            }
        }

        /// <summary>
        /// Each call removes one item from the front of sBuffer. For example, "AB~7#XY~CD" yields
        /// fixed "AB", then variable id "7" with format "XY", then fixed "CD", and then null.
        /// </summary>
        private SkiMasks.TextSubItem ExtractTextSubItem(ref string sBuffer)
        {
            // returns a parsed subitem and rest of the string
            int p = 0;

            // Null is also returned for a corrupt mask, so callers tell the two cases apart by
            // whether sBuffer is empty.
            if (sBuffer.Length == 0)
            { // string is empty
                return null;
            }

            SkiMasks.TextSubItem ret = new SkiMasks.TextSubItem();

            // fixed text
            if (sBuffer[0] != '~')
            {
                ret.isFixedText = true;
                p = -1;
                if (sBuffer.Length > 1)
                {
                    // Searching from index 1 is enough, since index 0 is known not to be '~'.
                    p = sBuffer.IndexOf('~', 1);
                }
                if (p == -1)
                {     // every thing left is fixed text
                    ret.text = sBuffer;
                    sBuffer = "";
                }
                else
                {                // extract fixed text
                    ret.text = sBuffer.Substring(0, p);
                    sBuffer = sBuffer.Substring(p);
                }
            }
            // variable text
            else
            {
                // A variable item needs a closing '~'; the text between the two marks is parsed
                // below.
                if (sBuffer.Length > 1)
                {
                    p = sBuffer.IndexOf('~', 1);
                }
                else
                {
                    p = -1;
                }

                if (p == -1)
                {                         // corrupt mask
                    // A missing closing '~' returns null and leaves sBuffer unchanged.
                    return null;
                }

                ret.isFixedText = false;
                string parse = sBuffer.Substring(1, p - 1);  // variable text referenece including '#'-character and min and max length
                sBuffer = sBuffer.Substring(p + 1);                        // rest of the string

                if ((parse).Length > 0)
                {
                    p = parse.IndexOf('#', 0);
                }
                else
                {
                    p = -1;
                }
                if (p == -1)
                {                     // without format
                    // Without '#', the whole text is the id and format is not assigned.
                    ret.variableId = parse;
                    parse = "";
                }
                else
                {
                    ret.variableId = parse.Substring(0, p);  // extract the variable id
                    if (parse.Length > p)
                    {                             // extract the format
                        // A '#' at the end yields an empty format.
                        parse = parse.Substring(p + 1);
                    }
                    else
                    {
                        parse = "";
                    }
                    ret.format = parse;
                }
            }
            return ret;
        }

        /// <summary>
        /// Counts the mask lines of mask nMaNr whose text contains sVarNr, and returns the width
        /// and height of the first such line. Returns 0 when there is no match or on any exception.
        /// </summary>
        private int SearchMaskVariable(int nH, int nMaNr, string sVarNr, ref int nWidth, ref int nHeight)
        {
            int i = 0;
            int nCounter = 0;
            TPrinterType ePrinterType;

            try
            {
                // The printer type picks which mask variant is read: CoderLightDevice uses OPOS,
                // Cox70TxDevice uses COx70TX, and anything else uses CoderUnlimited.
                if ((((TDevice)FDevices[nH]).oDevice != null) && (((TDevice)FDevices[nH]).oDevice is CoderLightDevice))
                {
                    ePrinterType = TPrinterType.OPOS;
                }
                else if ((((TDevice)FDevices[nH]).oDevice != null) && (((TDevice)FDevices[nH]).oDevice is Cox70TxDevice))
                {
                    ePrinterType = TPrinterType.COx70TX;
                }
                else
                {
                    ePrinterType = TPrinterType.CoderUnlimited;
                }

                int nCountMaskLines = FVirtSki.GetCountMaskLines(nMaNr, ePrinterType);
                // An empty mask is retried with the other of CoderUnlimited and COx70TX; OPOS has
                // no fallback.
                if (nCountMaskLines == 0)
                {
                    if (ePrinterType == TPrinterType.CoderUnlimited)
                    {
                        nCountMaskLines = FVirtSki.GetCountMaskLines(nMaNr, TPrinterType.COx70TX);
                        if (nCountMaskLines > 0)
                        {
                            ePrinterType = TPrinterType.COx70TX;
                        }
                    }
                    else if (ePrinterType == TPrinterType.COx70TX)
                    {
                        nCountMaskLines = FVirtSki.GetCountMaskLines(nMaNr, TPrinterType.CoderUnlimited);
                        if (nCountMaskLines > 0)
                        {
                            ePrinterType = TPrinterType.CoderUnlimited;
                        }
                    }
                }

                for (i = 0; i < nCountMaskLines; i++)
                {
                    TKZZ zz;
                    TKMZ mz;
                    TKDF df;
                    TKZI zi;

                    zz = null;
                    mz = null;
                    df = null;
                    zi = null;

                    if (FVirtSki.GetMaskLine(nMaNr, i, ePrinterType, ref zz, ref mz, ref df, ref zi))
                    {
                        // Matching is by substring, so a variable number contained in a longer one
                        // also counts.
                        if (mz.ktxt.Contains(sVarNr))
                        {
                            if (nCounter == 0)
                            {
                                // Only the first matching line sets the size; later matches only
                                // raise the count.
                                nWidth = zz.widt;
                                nHeight = zz.hght;
                            }
                            nCounter++;
                        }
                    }
                }
                #pragma warning disable
            }
            catch (System.Exception ex)
            {
                // nWidth and nHeight may already have been set before the exception, even though 0
                // is returned.
                nCounter = 0;
            }
            #pragma warning restore
            return nCounter;
        }
    }
}
