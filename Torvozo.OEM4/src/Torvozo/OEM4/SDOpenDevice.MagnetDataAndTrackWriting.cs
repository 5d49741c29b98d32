/*
 * Exposes integer-coded API calls that read barcode and magnetic data from a device's current data
 * carrier and write or update track images on it. Most calls run the same chain: CheckHandle turns
 * the caller's handle into an index into FDevices, the device's track handle (created on first
 * use) goes through CheckTrackHandle to an index into FTracks, and IsSecurityOK gates the rest.
 * Results live on the shared TDataCarrier entries: ReadMagnetData fills aMagnetLayer, which
 * GetMagnetDataDetail later reads by index, and InitTrackData stores application and company IDs
 * that WriteTrackImage falls back to. Every call returns 0 or a negative code and, when FDebug is
 * set, logs its arguments and usually its result.
 */
namespace Torvozo.OEM4
{
    using System;
    using System.Collections;
    using TorvoZo.Oss.Devices;
using static Torvozo.OEM4.__Global;
    using System.Collections.Generic;
    using TorvoZo.Oss.DataCarriers;
    using static TorvoZo.Oss.Devices.Bll4;
    using Layer = TorvoZo.Oss.DataCarriers.Layer;
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Common.Identifications;

    public partial class SDOpenDevice : ISDOpenDevice
    {
        /// <summary>
        /// Copies one entry of the current track's aBarcodes list into the ref parameters. Returns
        /// 0 on success, -114 when nIndex is outside the list, and -122 when reading the entry
        /// throws. Negative codes from CheckHandle or CheckTrackHandle, and -0x38c from a failed
        /// IsSecurityOK, are returned as they are, and in those cases no ref parameter is changed.
        /// </summary>
        public int GetBarcodeDetail(int nHandle, int nIndex, ref string sBarcode, ref int nXPos, ref int nYPos, ref int nHeight, ref int nSymbology, ref int nReadDirection, ref int nReadSide)
        {
            int num3;
            if (this.FDebug)
            {
                __Global.WriteLog($"GetBarcodeDetail({nHandle})");
            }
            // CheckHandle gives either a negative code or the index of the device in FDevices, and
            // the negative code is passed straight back to the caller.
            int index = this.CheckHandle(nHandle);
            if (index < 0)
            {
                num3 = index;
                if (this.FDebug)
                {
                    __Global.WriteLog($"GetBarcodeDetail={num3}");
                }
                return num3;
            }
            // The device keeps one default track handle. A value of -1 means none exists yet, so
            // one is obtained from GetTrackHandle(-1, -1) and stored on the device, and every
            // later call reuses that same track.
            if (((TDevice)this.FDevices[index]).nTrackHandle == -1)
            {
                ((TDevice)this.FDevices[index]).nTrackHandle = this.GetTrackHandle(-1, -1);
            }
            int trackHandle = ((TDevice)this.FDevices[index]).nTrackHandle;
            // CheckTrackHandle turns the stored track handle into an index into FTracks, or into a
            // negative code that is returned unchanged.
            int trackIndex = this.CheckTrackHandle(trackHandle);
            if (trackIndex < 0)
            {
                num3 = trackIndex;
                if (this.FDebug)
                {
                    __Global.WriteLog($"GetBarcodeDetail={num3}");
                }
                return num3;
            }
            // The security check runs after the track lookup, so a track handle created above
            // stays stored on the device even when this check fails.
            if (!this.IsSecurityOK(nHandle))
            {
                num3 = -0x38c;
                if (this.FDebug)
                {
                    __Global.WriteLog($"GetBarcodeDetail={num3}");
                }
                return num3;
            }
            // Both ends are checked. For example, with three barcodes, nIndex -1 or 3 gives -114,
            // and 0 to 2 are read.
            if ((nIndex >= 0) && (nIndex < ((TDataCarrier)this.FTracks[trackIndex]).aBarcodes.Count))
            {
                try
                {
                    TorvoZo.Oss.DataCarriers.BarcodeLayer barcodeLayer = ((TDataCarrier)this.FTracks[trackIndex]).aBarcodes[nIndex];
                    sBarcode = barcodeLayer.ReadData;
                    nXPos = barcodeLayer.ReadPosition.X;
                    nYPos = barcodeLayer.ReadPosition.Y;
                    nHeight = barcodeLayer.ReadHeight;
                    // Symbology values 1 to 10 are passed through as they are, and any other
                    // value, such as 0 or 11, is reported as 0.
                    switch ((int)barcodeLayer.BarcodeSymbology)
                    {
                        case 1:
                            nSymbology = 1;
                            break;

                        case 2:
                            nSymbology = 2;
                            break;

                        case 3:
                            nSymbology = 3;
                            break;

                        case 4:
                            nSymbology = 4;
                            break;

                        case 5:
                            nSymbology = 5;
                            break;

                        case 6:
                            nSymbology = 6;
                            break;

                        case 7:
                            nSymbology = 7;
                            break;

                        case 8:
                            nSymbology = 8;
                            break;

                        case 9:
                            nSymbology = 9;
                            break;

                        case 10:
                            nSymbology = 10;
                            break;

                        default:
                            nSymbology = 0;
                            break;
                    }
                    // Read directions 1 to 4 pass through as they are, and any other value becomes
                    // 0.
                    switch ((int)barcodeLayer.ReadDirection)
                    {
                        case 1:
                            nReadDirection = 1;
                            break;

                        case 2:
                            nReadDirection = 2;
                            break;

                        case 3:
                            nReadDirection = 3;
                            break;

                        case 4:
                            nReadDirection = 4;
                            break;

                        default:
                            nReadDirection = 0;
                            break;
                    }
                    // Only sides 1 and 2 pass through, and every other TicketSide value is
                    // reported as 0.
                    switch (barcodeLayer.ReadSide)
                    {
                        case (TorvoZo.Oss.DataCarriers.TicketSide)1:
                            nReadSide = 1;
                            break;

                        case (TorvoZo.Oss.DataCarriers.TicketSide)2:
                            nReadSide = 2;
                            break;

                        default:
                            nReadSide = 0;
                            break;
                    }
                    num3 = 0;
                }
                catch (Exception)
                {
                    // Any exception inside the block gives -122. Ref parameters assigned before
                    // the throw keep the values they were given.
                    num3 = -122;
                }
            }
            else
            {
                num3 = -114;
            }
            if (this.FDebug)
            {
                __Global.WriteLog($"GetBarcodeDetail={num3}");
            }
            return num3;
        }

        /// <summary>
        /// Reads the magnetic layers of the ticket in a Co460Device and keeps the error-free ones
        /// for the requested track, or for every track when nTrackNr is -1. On success it returns
        /// how many layers were kept. Those layers can then be fetched one by one with
        /// GetMagnetDataDetail.
        /// </summary>
        public int ReadMagnetData(int nHandle, int nTrackNr)
        {
            int numArray;
            if (this.FDebug)
            {
                __Global.WriteLog($"ReadMagnetData({nHandle})");
            }
            int index = this.CheckHandle(nHandle);
            if (index < 0)
            {
                numArray = index;
                if (this.FDebug)
                {
                    __Global.WriteLog($"ReadMagnetData={numArray}");
                }
                return numArray;
            }
            if (((TDevice)this.FDevices[index]).nTrackHandle == -1)
            {
                ((TDevice)this.FDevices[index]).nTrackHandle = this.GetTrackHandle(-1, -1);
            }
            int trackHandle = ((TDevice)this.FDevices[index]).nTrackHandle;
            int trackIndex = this.CheckTrackHandle(trackHandle);
            if (trackIndex < 0)
            {
                numArray = trackIndex;
                if (this.FDebug)
                {
                    __Global.WriteLog($"ReadMagnetData={numArray}");
                }
                return numArray;
            }
            if (!this.IsSecurityOK(nHandle))
            {
                numArray = -0x38c;
                if (this.FDebug)
                {
                    __Global.WriteLog($"ReadMagnetData={numArray}");
                }
                return numArray;
            }
            TDevice device = (TDevice)this.FDevices[index];
            // The list is created if needed and then emptied before the read, so layers from an
            // earlier read cannot show up at indexes GetMagnetDataDetail gives out.
            if (((TDataCarrier)this.FTracks[trackIndex]).aMagnetLayer == null)
            {
                ((TDataCarrier)this.FTracks[trackIndex]).aMagnetLayer = new List<MagnetLayer>();
            }
            ((TDataCarrier)this.FTracks[trackIndex]).aMagnetLayer.Clear();
            // numArray is both the count of stored layers and the return code, and it is replaced
            // by a negative code if an exception is caught.
            numArray = 0;
            try
            {
                IDataCarrierReader c;
                DataCarrierReadResult dataCarrierReadResult;

                // Only a Co460Device is read. For any other device, or no device, the list stays
                // empty and the call returns 0.
                if (device.oDevice != null && device.oDevice is Co460Device)
                {
                    // The device is claimed before the read, and the finally block releases it
                    // again on success and on failure.
                    device.oDevice.Claim();
                    c = (IDataCarrierReader)device.oDevice;
                    TicketFeedParams ticketFeedParams = new TicketFeedParams(TicketPosition.Read);
                    // The read asks for the magnet position, with Eject switched off, and passes
                    // 7000 as the last argument of ReadDataCarrier.
                    DataCarrierReadParams dataCarrierReadParams = new DataCarrierReadParams(TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.Magnet);
                    dataCarrierReadParams.Eject = false;
                    dataCarrierReadResult = c.ReadDataCarrier(ticketFeedParams, dataCarrierReadParams, 7000);
                    Layer layer;
                    // With no carrier, or a carrier without a magnet layer, nothing is added and
                    // the result stays 0.
                    if (dataCarrierReadResult.DataCarrier != null && dataCarrierReadResult.DataCarrier.ContainsMagnetLayer())
                    {
                        // The loop visits layer indexes 0 through Count-1. end is raised by one so
                        // that the do-while stops right after the last index, and with zero layers
                        // end is -1, so the loop is skipped.
                        int i = 0;
                        int end = dataCarrierReadResult.DataCarrier.Layers.Count - 1;
                        if (i <= end)
                        {
                            end++;
                            do
                            {
                                layer = dataCarrierReadResult.DataCarrier.GetLayer(i);
                                if (layer is MagnetLayer)
                                {
                                    MagnetLayer item = layer as MagnetLayer;
                                    // A layer is kept only if its track matches and its ReadError
                                    // is 0. For example, with nTrackNr 2 and layers for tracks 1,
                                    // 2 and 3, where track 2 read cleanly, one layer is stored and
                                    // 1 is returned.
                                    if (((nTrackNr == -1) || (item.TrackNumber == nTrackNr)) && (item.ReadError == 0))
                                    {
                                        ((TDataCarrier)this.FTracks[trackIndex]).aMagnetLayer.Add(item);
                                        numArray++;
                                    }
                                }
                                i++;
                            }
                            while (i != end);
                        }
                    }
                }
            }
            catch (OposDeviceException exception)
            {
                // ErrorHandling turns the exception into the returned code, and ClearTrack is then
                // called on the track after each kind of caught failure.
                numArray = this.ErrorHandling(exception, "ReadMagnetData");
                this.ClearTrack(trackIndex);
            }
            catch (Bll4DeviceException exception2)
            {
                numArray = this.ErrorHandling(exception2, "ReadMagnetData");
                this.ClearTrack(trackIndex);
            }
            catch (DeviceException exception3)
            {
                numArray = this.ErrorHandling(exception3, "ReadMagnetData");
                // For a DeviceException, the code -11044 from ErrorHandling is returned as -2503,
                // and every other code is kept.
                if (numArray == -11044)
                {
                    numArray = -2503;
                }
                this.ClearTrack(trackIndex);
            }
            finally
            {
                // The device is released only when it is still claimed, so a failure before Claim
                // does not lead to a Release.
                if ((device.oDevice != null) && device.oDevice.IsClaimed())
                {
                    device.oDevice.Release();
                }
            }
            if (this.FDebug)
            {
                __Global.WriteLog($"ReadMagnetData={numArray}");
            }
            return numArray;
        }

        /// <summary>
        /// Returns the bit density, coding type, track number and hex text of one layer that
        /// ReadMagnetData stored. Returns 0 on success, -114 for an index outside the stored list,
        /// and -122 if reading the layer throws. Handle, track and security failures return their
        /// codes before any ref parameter changes.
        /// </summary>
        public int GetMagnetDataDetail(int nHandle, int nIndex, ref string sHexData, ref int nBitDensity, ref int nCodingType, ref int nTrackNr)
        {
            int result;
            if (this.FDebug)
            {
                __Global.WriteLog($"GetMagnetDataDetail({nHandle},{nIndex})");
            }
            int index = this.CheckHandle(nHandle);
            if (index < 0)
            {
                int handleErr = index;
                if (this.FDebug)
                {
                    __Global.WriteLog($"GetMagnetDataDetail={handleErr}");
                }
                return handleErr;
            }
            if (((TDevice)this.FDevices[index]).nTrackHandle == -1)
            {
                ((TDevice)this.FDevices[index]).nTrackHandle = this.GetTrackHandle(-1, -1);
            }
            int trackHandle = ((TDevice)this.FDevices[index]).nTrackHandle;
            int trackIndex = this.CheckTrackHandle(trackHandle);
            if (trackIndex < 0)
            {
                int trackErr = trackIndex;
                if (this.FDebug)
                {
                    __Global.WriteLog($"GetMagnetDataDetail={trackErr}");
                }
                return trackErr;
            }
            if (!this.IsSecurityOK(nHandle))
            {
                int num7 = -0x38c;
                if (this.FDebug)
                {
                    __Global.WriteLog($"GetMagnetDataDetail={num7}");
                }
                return num7;
            }
            // The index is checked against the list that the last ReadMagnetData call filled on
            // this track.
            if ((nIndex >= 0) && (nIndex < ((TDataCarrier)this.FTracks[trackIndex]).aMagnetLayer.Count))
            {
                try
                {
                    var magnetLayer = ((TDataCarrier)this.FTracks[trackIndex]).aMagnetLayer[nIndex];

                    nBitDensity = magnetLayer.BitDensity;
                    // Coding types 1 to 4 pass through as they are, and any other value is
                    // reported as 0.
                    switch ((int)magnetLayer.CodingType)
                    {
                        case 1:
                            nCodingType = 1;
                            break;

                        case 2:
                            nCodingType = 2;
                            break;

                        case 3:
                            nCodingType = 3;
                            break;

                        case 4:
                            nCodingType = 4;
                            break;

                        default:
                            nCodingType = 0;
                            break;
                    }
                    nTrackNr = magnetLayer.TrackNumber;
                    // sHexData starts empty, so a layer whose Data is null comes back as an empty
                    // string and still returns 0.
                    sHexData = "";
                    if (magnetLayer.Data != null)
                    {
                        int byteIdx = 0;
                        int end = magnetLayer.Data.Length - 1;
                        if (byteIdx <= end)
                        {
                            end++;
                            do
                            {
                                // Each byte becomes two lowercase hex digits, padded with a
                                // leading zero. For example, Data {0x0A, 0xFF} gives "0aff".
                                sHexData = sHexData + Convert.ToString(magnetLayer.Data[byteIdx], 0x10).PadLeft(2, '0');
                                byteIdx++;
                            }
                            while (byteIdx != end);
                        }
                    }
                    result = 0;
                }
                catch (Exception)
                {
                    result = -122;
                }
            }
            else
            {
                result = -114;
            }
            if (this.FDebug)
            {
                __Global.WriteLog($"GetMagnetDataDetail={result}");
            }
            return result;
        }

        /// <summary>
        /// Parses a hex image and attaches it to a track that has a directory, recording the
        /// application and company IDs on the device and globally. Unless the chip flags mark the
        /// card as a free-space directory, the image is then turned into a coding mask through
        /// LayerDataToCodingMask. nHandle is a device handle when lCommHandle is true, and a track
        /// handle otherwise.
        /// </summary>
        public int InitTrackData(int nHandle, int nChipId, int nApplicationId, int nCompanyId, string sImage, int nImageSize, bool lCommHandle)
        {
            if (this.FDebug)
            {
                __Global.WriteLog($"InitTrackData({nHandle},{nChipId},{nApplicationId},{nCompanyId},{sImage},{nImageSize},{lCommHandle})");
            }
            // nImageSize bytes are parsed from pairs of hex digits, so sImage must hold at least
            // 2*nImageSize characters, or Substring throws before any handle is checked. For
            // example, nImageSize 2 with "1F0A" gives {0x1F, 0x0A}, and 0 gives an empty buffer.
            byte[] buffer = new byte[nImageSize];
            int i = 0;
            int end = nImageSize - 1;
            if (i <= end)
            {
                end++;
                do
                {
                    buffer[i] = (byte)Convert.ToInt32(sImage.Substring(i * 2, 2), 0x10);
                    i++;
                }
                while (i != end);
            }
            int handleErr, trackErr, commErr, trackHandle;
            // With lCommHandle set, the track is the device's default track, created on first use.
            // Otherwise nHandle itself is taken as the track handle.
            if (lCommHandle)
            {
                commErr = this.CheckHandle(nHandle);
                if (commErr < 0)
                {
                    handleErr = commErr;
                    if (this.FDebug)
                    {
                        __Global.WriteLog($"InitTrackData={handleErr}");
                    }
                    return handleErr;
                }
                if (((TDevice)this.FDevices[commErr]).nTrackHandle == -1)
                {
                    ((TDevice)this.FDevices[commErr]).nTrackHandle = this.GetTrackHandle(-1, -1);
                }
                trackHandle = ((TDevice)this.FDevices[commErr]).nTrackHandle;
            }
            else
            {
                trackHandle = nHandle;
            }
            trackErr = this.CheckTrackHandle(trackHandle);
            if (trackErr < 0)
            {
                handleErr = trackErr;
                if (this.FDebug)
                {
                    __Global.WriteLog($"InitTrackData={handleErr}");
                }
                return handleErr;
            }
            // The device is looked up again from the track's own nCommHandle, so the later checks
            // use the device that owns the track, even when nHandle was a track handle.
            commErr = this.CheckHandle(((TDataCarrier)this.FTracks[trackErr]).nCommHandle);
            // The call needs both a passing IsSecurityOK for the owning device and a nonzero
            // nProperties on that device, and returns -0x38c otherwise.
            if (!this.IsSecurityOK(((TDataCarrier)this.FTracks[trackErr]).nCommHandle) || (((TDevice)this.FDevices[commErr]).nProperties == 0))
            {
                handleErr = -0x38c;
                if (this.FDebug)
                {
                    __Global.WriteLog($"InitTrackData={handleErr}");
                }
                return handleErr;
            }
            // Devices without lRFID set are turned away with -20.
            if (!((TDevice)this.FDevices[commErr]).lRFID)
            {
                handleErr = -20;
                if (this.FDebug)
                {
                    __Global.WriteLog($"InitTrackData={handleErr}");
                }
                return handleErr;
            }
            if (((TDataCarrier)this.FTracks[trackErr]).oDirectory != null)
            {
                Directory oDirectory = ((TDataCarrier)this.FTracks[trackErr]).oDirectory;
                // The chip flags are built from the directory's flag version and bytes, and the
                // format they report picks the branch further down.
                CardFlags flags = DataCarrierHelper.CreateCardFlags(oDirectory.ChipFlagsVersion, oDirectory.ChipFlagsBytes);
                // The header check applies only when the device has both lFreeSpace and
                // lPrinterDriver, the flags report FreeSpaceDirectoryOnly, and the image has at
                // least 4 bytes. The first four image bytes must then equal the device's
                // aFSHeader, or -0x38c is returned before anything is stored. Shorter images skip
                // the check.
                if (((TDevice)this.FDevices[commErr]).lFreeSpace && ((TDevice)this.FDevices[commErr]).lPrinterDriver && ((flags != null) && (flags.FormatInfo == CardFlags.Format.FreeSpaceDirectoryOnly)) && (buffer.Length >= 4))
                {
                    if (!(((buffer[0] == ((TDevice)this.FDevices[commErr]).aFSHeader[0]) && (buffer[1] == ((TDevice)this.FDevices[commErr]).aFSHeader[1])) && ((buffer[2] == ((TDevice)this.FDevices[commErr]).aFSHeader[2]) && (buffer[3] == ((TDevice)this.FDevices[commErr]).aFSHeader[3]))))
                    {
                        handleErr = -0x38c;
                        if (this.FDebug)
                        {
                            __Global.WriteLog($"InitTrackData={handleErr}");
                        }
                        return handleErr;
                    }
                }
                ((TDataCarrier)this.FTracks[trackErr]).aImageData = buffer;
                ((TDevice)this.FDevices[commErr]).nApplID = nApplicationId;
                ((TDevice)this.FDevices[commErr]).nCompID = nCompanyId;
                // The IDs are also copied to __Global, and WriteTrackImage falls back to these
                // when the device's own IDs are zero. The image and IDs are stored before the
                // conversion below, so a failed conversion leaves them in place.
                __Global.nApplID = nApplicationId;
                __Global.nCompID = nCompanyId;

                // The coding-mask conversion runs only when the flags are missing or report a
                // format other than FreeSpaceDirectoryOnly, and it needs at least 3 image bytes,
                // otherwise -0x33 is returned.
                if ((flags == null) || (flags.FormatInfo != CardFlags.Format.FreeSpaceDirectoryOnly))
                {
                    if (buffer.Length >= 3)
                    {
                        handleErr = this.LayerDataToCodingMask(commErr, trackErr, nApplicationId, buffer, false);
                    }
                    else
                    {
                        handleErr = -0x33;
                    }
                }
                else
                {
                    // A free-space card stores only the raw image and IDs and reports success
                    // without any conversion.
                    handleErr = 0;
                }
            }
            else
            {
                // A track without a directory gives -0x73, and nothing is stored.
                handleErr = -0x73;
            }
            return handleErr;
        }

        /// <summary>
        /// Writes a track through WriteTrackEx after the usual handle, track, security and lRFID
        /// checks. An nTrackHandle of -1 selects the device's default track and creates it if
        /// needed, while any other value is checked as given.
        /// </summary>
        public int WriteTrack(int nHandle, int nTrackHandle, DateTime dExpiry, int nCS, uint nTimeout)
        {
            int index;
            int trackIndex;
            if (this.FDebug)
            {
                __Global.WriteLog($"WriteTrack({nHandle},{nTrackHandle},{dExpiry},{nCS},{nTimeout})");
            }
            int num2 = 0;
            index = this.CheckHandle(nHandle);
            if (index < 0)
            {
                if (this.FDebug)
                {
                    __Global.WriteLog($"WriteTrack={index}");
                }
                return index;
            }
            if (nTrackHandle == -1)
            {
                if (((TDevice)this.FDevices[index]).nTrackHandle == -1)
                {
                    ((TDevice)this.FDevices[index]).nTrackHandle = this.GetTrackHandle(-1, -1);
                }
                nTrackHandle = ((TDevice)this.FDevices[index]).nTrackHandle;
            }
            trackIndex = this.CheckTrackHandle(nTrackHandle);
            if (trackIndex < 0)
            {
                if (this.FDebug)
                {
                    __Global.WriteLog($"WriteTrack={trackIndex}");
                }
                return trackIndex;
            }
            if (!this.IsSecurityOK(nHandle))
            {
                num2 = -0x38c;
                if (this.FDebug)
                {
                    __Global.WriteLog($"WriteTrack={num2}");
                }
                return num2;
            }
            if (!((TDevice)this.FDevices[index]).lRFID)
            {
                num2 = -20;
                if (this.FDebug)
                {
                    __Global.WriteLog($"WriteTrack={num2}");
                }
                return num2;
            }
            // WriteTrackEx receives the resolved FDevices and FTracks indexes, not handles, and -1
            // for both of its index arguments.
            num2 = this.WriteTrackEx(index, trackIndex, -1, -1, dExpiry, nCS, nTimeout);
            if (this.FDebug)
            {
                __Global.WriteLog($"WriteTrack={num2}");
            }
            return num2;
        }

        /// <summary>
        /// Same checks and track selection as WriteTrack, but the write goes to the track's
        /// existing nTrackIdx. A track whose nTrackIdx is negative is not written and gives -109.
        /// </summary>
        public int UpdateTrack(int nHandle, int nTrackHandle, DateTime dExpiry, int nCS, uint nTimeout)
        {
            int index;
            int trackIndex;
            if (this.FDebug)
            {
                __Global.WriteLog($"UpdateTrack({nHandle},{nTrackHandle},{dExpiry},{nCS},{nTimeout})");
            }
            int num2 = 0;
            index = this.CheckHandle(nHandle);
            if (index < 0)
            {
                if (this.FDebug)
                {
                    __Global.WriteLog($"UpdateTrack={index}");
                }
                return index;
            }
            if (nTrackHandle == -1)
            {
                if (((TDevice)this.FDevices[index]).nTrackHandle == -1)
                {
                    ((TDevice)this.FDevices[index]).nTrackHandle = this.GetTrackHandle(-1, -1);
                }
                nTrackHandle = ((TDevice)this.FDevices[index]).nTrackHandle;
            }
            trackIndex = this.CheckTrackHandle(nTrackHandle);
            if (trackIndex < 0)
            {
                if (this.FDebug)
                {
                    __Global.WriteLog($"UpdateTrack={trackIndex}");
                }
                return trackIndex;
            }
            if (!this.IsSecurityOK(nHandle))
            {
                num2 = -0x38c;
                if (this.FDebug)
                {
                    __Global.WriteLog($"UpdateTrack={num2}");
                }
                return num2;
            }
            if (!((TDevice)this.FDevices[index]).lRFID)
            {
                num2 = -20;
                if (this.FDebug)
                {
                    __Global.WriteLog($"UpdateTrack={num2}");
                }
                return num2;
            }
            if (((TDataCarrier)this.FTracks[trackIndex]).nTrackIdx >= 0)
            {
                // The stored nTrackIdx is passed where WriteTrack passes -1, so this write targets
                // one existing entry.
                num2 = this.WriteTrackEx(index, trackIndex, -1, ((TDataCarrier)this.FTracks[trackIndex]).nTrackIdx, dExpiry, nCS, nTimeout);
            }
            else
            {
                num2 = -109;
            }
            if (this.FDebug)
            {
                __Global.WriteLog($"UpdateTrack={num2}");
            }
            return num2;
        }

        /// <summary>
        /// Parses a hex image and writes it to directory entry nTrackIdx of the track. The write
        /// goes through one of two paths: LayerDataToCodingMask plus WriteTrackEx when the device
        /// has an oDevice, or a direct Bll4 layer write when it has a KeyDetectorDuo or
        /// KeyDetectorGate base device. Before anything is parsed, the device must pass
        /// IsSecurityOK, have nonzero nProperties and have lRFID set.
        /// </summary>
        public int WriteTrackImage(int nHandle, int nTrackHandle, int nTrackIdx, string sImage)
        {
            if (this.FDebug)
            {
                __Global.WriteLog($"WriteTrackImage({nHandle},{nTrackHandle},{nTrackIdx},{sImage})");
            }
            int num3;
            int handleErr = this.CheckHandle(nHandle);
            if (handleErr < 0)
            {
                num3 = handleErr;
                if (this.FDebug)
                {
                    __Global.WriteLog($"WriteTrackImage={num3}");
                }
                return num3;
            }
            if (nTrackHandle == -1)
            {
                if (((TDevice)this.FDevices[handleErr]).nTrackHandle == -1)
                {
                    ((TDevice)this.FDevices[handleErr]).nTrackHandle = this.GetTrackHandle(-1, -1);
                }
                nTrackHandle = ((TDevice)this.FDevices[handleErr]).nTrackHandle;
            }
            int trackIndex = this.CheckTrackHandle(nTrackHandle);
            if (trackIndex < 0)
            {
                num3 = trackIndex;
                if (this.FDebug)
                {
                    __Global.WriteLog($"WriteTrackImage={num3}");
                }
                return num3;
            }
            if (!this.IsSecurityOK(nHandle) || (((TDevice)this.FDevices[handleErr]).nProperties == 0))
            {
                num3 = -0x38c;
                if (this.FDebug)
                {
                    __Global.WriteLog($"WriteTrackImage={num3}");
                }
                return num3;
            }
            if (!((TDevice)this.FDevices[handleErr]).lRFID)
            {
                num3 = -20;
                if (this.FDebug)
                {
                    __Global.WriteLog($"WriteTrackImage={num3}");
                }
                return num3;
            }
            // Two hex characters make one byte, and an odd trailing character is dropped. For
            // example, "1F0" gives the single byte 0x1F. An empty string gives an empty buffer.
            byte[] buffer = new byte[sImage.Length / 2];
            int i = 0;
            int end = buffer.Length - 1;
            if (i <= end)
            {
                end++;
                do
                {
                    buffer[i] = (byte)Convert.ToInt32(sImage.Substring(i * 2, 2), 0x10);
                    i++;
                }
                while (i != end);
            }
            // -59 is the result whenever no branch below sets another value. For example, this
            // happens when there is no directory, when neither device object is present, or when
            // nTrackIdx is out of range.
            num3 = -59;
            int nApplID;
            int nCompID;
            // The device's IDs are used only when both are nonzero. Otherwise both come from the
            // global copies written by InitTrackData.
            if ((((TDevice)this.FDevices[handleErr]).nApplID != 0) && (((TDevice)this.FDevices[handleErr]).nCompID != 0))
            {
                nApplID = ((TDevice)this.FDevices[handleErr]).nApplID;
                nCompID = ((TDevice)this.FDevices[handleErr]).nCompID;
            }
            else
            {
                nApplID = __Global.nApplID;
                nCompID = __Global.nCompID;
            }
            try
            {
                if (((TDevice)this.FDevices[handleErr]).oDevice != null)
                {
                    if (((TDataCarrier)this.FTracks[trackIndex]).oDirectory != null)
                    {
                        // This path always passes the same fixed expiry date, a check value of 0
                        // and a timeout of 0x3e8 to WriteTrackEx.
                        DateTime time = new DateTime(1899, 12, 30);
                        // The image is turned into the coding mask first, and WriteTrackEx runs
                        // only if that returns 0. Otherwise the conversion code is returned.
                        num3 = this.LayerDataToCodingMask(handleErr, trackIndex, nApplID, buffer, false);
                        if (num3 == 0)
                        {
                            num3 = this.WriteTrackEx(handleErr, trackIndex, -1, nTrackIdx, time, 0, 0x3e8);
                        }
                    }
                }
                else if (((TDevice)this.FDevices[handleErr]).oBaseDevice != null)
                {
                    KeyDetectorDuo oBaseDevice;
                    Bll4 bll;
                    // The Bll4 device comes from a KeyDetectorDuo when the base device is one, and
                    // any other base device is cast to KeyDetectorGate.
                    if (((TDevice)this.FDevices[handleErr]).oBaseDevice is KeyDetectorDuo)
                    {
                        oBaseDevice = (KeyDetectorDuo)((TDevice)this.FDevices[handleErr]).oBaseDevice;
                        bll = oBaseDevice.Bll4Device;
                    }
                    else
                    {
                        KeyDetectorGate gate = (KeyDetectorGate)((TDevice)this.FDevices[handleErr]).oBaseDevice;
                        bll = gate.Bll4Device;
                    }
                    if (((TDevice)this.FDevices[handleErr]).lFreeSpace)
                    {
                        FreeSpaceDirectory oFSDirectory = ((TDataCarrier)this.FTracks[trackIndex]).oFSDirectory;
                        // With lFreeSpace set, only the index is checked against the free-space
                        // directory. An index in range gives 0, and one out of range keeps -59.
                        if ((nTrackIdx >= 0) && (nTrackIdx < oFSDirectory.DirectoryEntries.Count))
                        {
                            num3 = 0;
                        }
                    }
                    else
                    {
                        Directory oDirectory = ((TDataCarrier)this.FTracks[trackIndex]).oDirectory;
                        // The index must name an existing entry of the track's directory before
                        // the image is converted and written.
                        if ((nTrackIdx >= 0) && (nTrackIdx < oDirectory.DirectoryEntries.Count))
                        {
                            num3 = this.LayerDataToCodingMask(handleErr, trackIndex, nApplID, buffer, false);
                            if (num3 == 0)
                            {
                                byte[] data;
                                byte[] variableData;
                                TDataCarrier tDataCarrier = (TDataCarrier)this.FTracks[trackIndex];
                                // The expiry written into the layer comes from the track's
                                // oExpiryDate year, month and day, not from the image.
                                DateTime expirationDate = new DateTime(tDataCarrier.oExpiryDate.nYear, tDataCarrier.oExpiryDate.nMonth, tDataCarrier.oExpiryDate.nDay);
                                bool optionalLengthField = false;
                                int dataLength = 0;
                                int variableDataLength = 0;
                                // GetDataFromCodingMask gives back the fixed and variable data
                                // bytes together with their lengths in bits, and
                                // FillFixDataWithExpirationDate then puts the expiry into the
                                // fixed bytes.
                                this.GetDataFromCodingMask(tDataCarrier, -1, out data, out dataLength, out variableData, out variableDataLength);
                                Date date = new Date(expirationDate);
                                DataCarrierHelper.FillFixDataWithExpirationDate(ref data, date, optionalLengthField);
                                global::System.Collections.BitArray bits = new global::System.Collections.BitArray(data);
                                // A BitArray built from bytes holds 8 bits per byte, so its length
                                // is cut down to the real bit count. For example, 3 bytes with
                                // dataLength 20 keep 20 of 24 bits.
                                bits.Length = dataLength;
                                global::System.Collections.BitArray variableBits = new global::System.Collections.BitArray(variableData);
                                variableBits.Length = variableDataLength;
                                LayerData layerData = new LayerData();
                                layerData.SetDataBits(bits);
                                layerData.SetVariableDataBits(variableBits);
                                // The layer number is taken from the chosen directory entry, and
                                // the write uses the IDs chosen above with WriteFlags.None.
                                bll.WriteLayer(oDirectory, oDirectory.DirectoryEntries[nTrackIdx].LayerNumber, nApplID, nCompID, layerData, WriteFlags.None);

                                num3 = 0;
                            }
                        }
                    }
                }
            }
            catch (OposDeviceException exception)
            {
                num3 = this.ErrorHandling(exception, "WriteTrackImage");
            }
            catch (Bll4DeviceException exception2)
            {
                num3 = this.ErrorHandling(exception2, "WriteTrackImage");
                // For a Bll4DeviceException, the code -10129 from ErrorHandling is returned as
                // -0x7f.
                if (num3 == -10129)
                {
                    num3 = -0x7f;
                }
            }
            catch (DeviceException exception3)
            {
                num3 = this.ErrorHandling(exception3, "WriteTrackImage");
            }
            // The oDevice is released whenever it is still claimed, whichever path ran and whether
            // or not an exception was caught.
            if ((((TDevice)this.FDevices[handleErr]).oDevice != null) && ((TDevice)this.FDevices[handleErr]).oDevice.IsClaimed())
            {
                ((TDevice)this.FDevices[handleErr]).oDevice.Release();
            }
            if (this.FDebug)
            {
                __Global.WriteLog($"WriteTrackImage={num3}");
            }
            return num3;
        }

        /// <summary>
        /// Writes a layer image through WriteSkiLayer on the device's default track, creating that
        /// track on first use. The device must pass IsSecurityOK and have lVirtualVS set, and this
        /// check comes before the track lookup. The track always comes from the device's stored
        /// handle.
        /// </summary>
        public int WriteSkiTrackImage(int nHandle, int nTrackHandle, int nAppl, int nGes, string sImage, int nSizeInBits)
        {
            int num;
            int trackIndex;
            if (this.FDebug)
            {
                __Global.WriteLog($"WriteSkiTrackImage({nHandle},{nTrackHandle},{nAppl},{nGes},{sImage},{nSizeInBits})");
            }
            int num3 = 0;
            num = this.CheckHandle(nHandle);
            if (num < 0)
            {
                num3 = num;
                if (this.FDebug)
                {
                    __Global.WriteLog($"WriteSkiTrackImage(Handle)={num}");
                }
                return num3;
            }
            if (!this.IsSecurityOK(nHandle) || !((TDevice)this.FDevices[num]).lVirtualVS)
            {
                num3 = -0x38c;
                if (this.FDebug)
                {
                    __Global.WriteLog($"WriteSkiTrackImage(Sec)={num3}");
                }
                return num3;
            }
            if (((TDevice)this.FDevices[num]).nTrackHandle == -1)
            {
                ((TDevice)this.FDevices[num]).nTrackHandle = this.GetTrackHandle(-1, -1);
            }
            trackIndex = this.CheckTrackHandle(((TDevice)this.FDevices[num]).nTrackHandle);
            if (trackIndex < 0)
            {
                num3 = trackIndex;
                if (this.FDebug)
                {
                    __Global.WriteLog($"WriteSkiTrackImage(TrackHandle)={num3}");
                }
                return num3;
            }
            try
            {
                // When the track has a directory, its chip id, serial number text and the Luhn
                // digit computed from them are stored on the track before the image is parsed and
                // written.
                if (((TDataCarrier)this.FTracks[trackIndex]).oDirectory != null)
                {
                    ((TDataCarrier)this.FTracks[trackIndex]).nChipID = (int)((TDataCarrier)this.FTracks[trackIndex]).oDirectory.ChipId;
                    ((TDataCarrier)this.FTracks[trackIndex]).sSerialNr = ((TDataCarrier)this.FTracks[trackIndex]).oDirectory.SerialNumber.ToString();
                    ((TDataCarrier)this.FTracks[trackIndex]).nLuhnDigit = IdentificationHelper.CalculateLuhnNumber(((TDataCarrier)this.FTracks[trackIndex]).nChipID, Convert.ToUInt64(((TDataCarrier)this.FTracks[trackIndex]).sSerialNr));
                    // Two hex characters make one byte, and an odd trailing character is dropped.
                    // nSizeInBits is passed on to WriteSkiLayer unchanged.
                    byte[] data = new byte[sImage.Length / 2];
                    int i = 0;
                    int end = data.Length - 1;
                    if (i <= end)
                    {
                        end++;
                        do
                        {
                            data[i] = (byte)Convert.ToInt32(sImage.Substring(i * 2, 2), 0x10);
                            i++;
                        }
                        while (i != end);
                    }
                    num3 = this.WriteSkiLayer(num, trackIndex, nAppl, nGes, data, nSizeInBits);
                }
                else
                {
                    // Without a directory, the call gives -0x73 when FCoding is set. Otherwise it
                    // returns 0 and nothing is written.
                    if (this.FCoding)
                    {
                        num3 = -0x73;
                        if (this.FDebug)
                        {
                            __Global.WriteLog($"WriteSkiTrackImage(NoDir)={num3}");
                        }
                        return num3;
                    }
                    num3 = 0;
                }
            }
            catch (Bll4DeviceException exception)
            {
                // The code -10129 from ErrorHandling is returned as -0x7f, the same mapping
                // WriteTrackImage uses.
                num3 = this.ErrorHandling(exception, "WriteSkiTrackImage");
                if (num3 == -10129)
                {
                    num3 = -0x7f;
                }
            }
            catch (OposDeviceException exception2)
            {
                num3 = this.ErrorHandling(exception2, "WriteSkiTrackImage");
            }
            catch (DeviceException exception3)
            {
                num3 = this.ErrorHandling(exception3, "WriteSkiTrackImage");
            }
            return num3;
        }
    }
}
