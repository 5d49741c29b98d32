/*
 * Handle-based device calls that read key detector inputs, report versions and IDs, load a form
 * bitmap, queue barcodes for ticket printers or print masks, and set a verify flag. Each method
 * resolves the caller's handle through CheckHandle (or CheckMaskHandle) into an index into
 * FDevices (or FTEDFiles), and returns early when that index is negative. Most methods then
 * require IsSecurityOK and return -908 when it fails. Results are cached on the shared TDevice or
 * TTEDFile entry rather than sent to hardware: the bitmap, barcode lists, the barcode data carrier
 * and the verify flag. Device library exceptions are turned into return codes by ErrorHandling,
 * and when FDebug is set each call logs its arguments and its result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Hosting;
using System.Drawing.Imaging;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Management;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using static Torvozo.OEM4.__Global;
using SkiMasks;

namespace Torvozo.OEM4
{
    public partial class SDOpenDevice : ISDOpenDevice
    {
        // GetInput - Eingangsstatus eines Keydetectors
        public Int32 GetInput(Int32 nHandle)
        {
            // The result is built as a three-bit value from the three input ports, or is an error
            // code from CheckHandle, the security check or ErrorHandling.
            Int32 iReturn = 0;
            Int32 iPortsAmount = 0;
            Int32 iIndex = 0;
            InputPortStatus ctlInputStatus = null;

            if (FDebug)
            {
                WriteLog(String.Format("GetInput({0})", nHandle));
            }

            // A negative index from CheckHandle is passed straight back to the caller as the error
            // code.
            iIndex = CheckHandle(nHandle);
            if (iIndex < 0)
            {
                iReturn = iIndex;
                if (FDebug)
                {
                    WriteLog(String.Format("GetInput={0}", iReturn));
                }
                return iReturn;
            }

            if (!IsSecurityOK(nHandle))
            {
                iReturn = -908;
                if (FDebug)
                {
                    WriteLog(String.Format("GetInput={0}", iReturn));
                }
                return iReturn;
            }

            // The entry holds either a device object (oDevice) or a base-class object
            // (oBaseDevice). When oDevice is null, the base branch below is used, and that branch
            // does no Claim or Release.
            Device odDevice = ((TDevice)(FDevices[iIndex])).oDevice;
            try
            {
                if (odDevice != null)
                {
                    // The device is claimed before its ports are read. The release after the
                    // try/catch undoes this on success and after either caught exception.
                    odDevice.Claim();
                    // Device types other than the two key detector kinds leave ctlInputStatus
                    // null, and that ends in a result of 0.
                    if (odDevice is KeyDetectorDuoDevice)
                    {
                        ctlInputStatus = ((KeyDetectorDuoDevice)(odDevice)).GetInputPortStatus();
                    }
                    else if (odDevice is KeyDetectorGateDevice)
                    {
                        ctlInputStatus = ((KeyDetectorGateDevice)(odDevice)).GetInputPortStatus();
                    }

                    if (FDebug)
                    {
                        WriteLog(String.Format("GetInput(RAW)={0}", ctlInputStatus));
                    }

                    if (ctlInputStatus != null)
                    {
                        // Starts with all three bits set and clears one bit for each port that
                        // reports true, so a set bit marks a port reading false. For example,
                        // Port1 true, Port2 false and Port3 true gives 7-1-4 = 2. All three true
                        // gives 0, the same value as the no-status case.
                        iReturn = 7;
                        if (ctlInputStatus.Port1)
                        {
                            iReturn -= 1;
                        }
                        if (ctlInputStatus.Port2)
                        {
                            iReturn -= 2;
                        }
                        if (ctlInputStatus.Port3)
                        {
                            iReturn -= 4;
                        }
                    }
                    else
                    {
                        iReturn = 0;
                    }
                }
                else
                {// Base Class
                    // The base-class path computes the same inverted bitmask, reading the port
                    // status from KeyDetectorDuo or KeyDetectorGate directly.
                    if (((TDevice)(FDevices[iIndex])).oBaseDevice != null)
                    {
                        if (((TDevice)(FDevices[iIndex])).oBaseDevice is KeyDetectorDuo)
                        {
                            ctlInputStatus = ((KeyDetectorDuo)(((TDevice)(FDevices[iIndex])).oBaseDevice)).GetInputPortStatus();
                            if (FDebug)
                            {
                                WriteLog(String.Format("GetInput(RAW)={0}", ctlInputStatus.ToString()));
                            }

                            iReturn = 7;
                            if (ctlInputStatus.Port1)
                            {
                                iReturn -= 1;
                            }
                            if (ctlInputStatus.Port2)
                            {
                                iReturn -= 2;
                            }
                            if (ctlInputStatus.Port3)
                            {
                                iReturn -= 4;
                            }
                        }
                        else if (((TDevice)(FDevices[iIndex])).oBaseDevice is KeyDetectorGate)
                        {
                            ctlInputStatus=((KeyDetectorGate)(((TDevice)(FDevices[iIndex])).oBaseDevice)).GetInputPortStatus();
                            iReturn = 7;
                            if (ctlInputStatus.Port1)
                            {
                                iReturn -= 1;
                            }
                            if (ctlInputStatus.Port2)
                            {
                                iReturn -= 2;
                            }
                            if (ctlInputStatus.Port3)
                            {
                                iReturn -= 4;
                            }
                        }
                        else
                        {
                            iReturn = 0;
                        }
                    }
                    else
                    {
                        iReturn = 0;
                    }
                }
            }
            catch (TorvoZo.Oss.Devices.Bll4DeviceException oEx)
            {
                // The code returned by ErrorHandling replaces any partial bitmask as the method's
                // result.
                iReturn = ErrorHandling(oEx, "GetInput");
            }
            catch (TorvoZo.Oss.Devices.DeviceException oEx)
            {
                iReturn = ErrorHandling(oEx, "GetInput");
            }

            // Release is called only if the device is still claimed, so a Claim that failed or was
            // already undone is not released twice.
            if (odDevice != null)
            {
                if (odDevice.IsClaimed())
                {
                    odDevice.Release();
                }
            }

            if (FDebug)
            {
                WriteLog(String.Format("GetInput={0}", iReturn));
            }

            return iReturn;
        }
        // GetVersion - Versionsangabe zu einem Geraet
        public string GetVersion(Int32 nHandle, bool lInfo)
        {

            if (FDebug)
            {
                WriteLog(String.Format("GetVersion({0},{1})", nHandle, lInfo));
            }

            Int32 iIndex;
            // The empty string is returned for an invalid handle, when neither device object is
            // set, and when a caught exception occurs before any assignment.
            String sReturn = "";

            iIndex = CheckHandle(nHandle);
            if (iIndex < 0)
            {
                if (FDebug)
                {
                    WriteLog(String.Format("GetVersion={0}", sReturn));
                }
                return sReturn;
            }

            try
            {
                // oBaseDevice takes precedence, and oDevice is consulted only when no base object
                // is present.
                if (((TDevice)(FDevices[iIndex])).oBaseDevice != null)
                {
                    // lInfo selects the version date, formatted with the current culture's short
                    // date pattern, instead of the version string.
                    if (lInfo)
                    {
                        sReturn = ((TDevice)(FDevices[iIndex])).oBaseDevice.VersionDate.ToShortDateString();
                    }
                    else
                    {
                        sReturn = ((TDevice)(FDevices[iIndex])).oBaseDevice.VersionString;
                    }
                }
                else
                {
                    if (((TDevice)(FDevices[iIndex])).oDevice != null)
                    {
                        if (lInfo)
                        {
                            sReturn = ((TDevice)(FDevices[iIndex])).oDevice.VersionDate.ToShortDateString();
                        }
                        else
                        {
                            sReturn = ((TDevice)(FDevices[iIndex])).oDevice.VersionString;
                        }
                    }
                }
            }
            catch (TorvoZo.Oss.Devices.OposDeviceException oEx)
            {
                // The ErrorHandling result is discarded here because this method returns a string.
                // The caller only sees whatever sReturn held before the exception.
                ErrorHandling(oEx, "GetVersion");
            }
            catch (TorvoZo.Oss.Devices.Bll4DeviceException oEx)
            {
                ErrorHandling(oEx, "GetVersion");
            }
            catch (TorvoZo.Oss.Devices.DeviceException oEx)
            {
                ErrorHandling(oEx, "GetVersion");
            }

            if (FDebug)
            {
                WriteLog(String.Format("GetVersion={0}", sReturn));
            }

            return sReturn;
        }
        // GetDeviceID - Geraetekennung zu einem Geraet
        public System.UInt32 GetDeviceID(Int32 nHandle)
        {

            if (FDebug)
            {
                WriteLog(String.Format("GetDeviceID({0})", nHandle));
            }

            Int32 iIndex;
            // An invalid handle yields 0.
            System.UInt32 uiReturn = 0;

            iIndex = CheckHandle(nHandle);
            if (iIndex < 0)
            {
                if (FDebug)
                {
                    WriteLog(String.Format("GetDeviceID={0}", uiReturn));
                }
                return uiReturn;
            }

            // Reads the hardware ID cached on the entry; the device itself is not queried.
            uiReturn = ((TDevice)(FDevices[iIndex])).nHWID;

            if (FDebug)
            {
                WriteLog(String.Format("GetDeviceID={0}", uiReturn));
            }

            return uiReturn;
        }
        // GetPrinterVersion - Versionsangabe eines Druckers
        public string GetPrinterVersion(Int32 nHandle, Int32 nVersionID)
        {

            if (FDebug)
            {
                WriteLog(String.Format("GetPrinterVersion({0},{1})", nHandle, nVersionID));
            }

            Int32 iIndex;
            String sReturn = "";

            iIndex = CheckHandle(nHandle);

            if (iIndex < 0)
            {
                if (FDebug)
                {
                    WriteLog(String.Format("GetPrinterVersion={0}", sReturn));
                }
                return sReturn;
            }

            // A version ID of -1 selects the cached old version string, and every other value
            // selects the current one. Neither path calls the device.
            if (nVersionID == -1)
            {
                sReturn = ((TDevice)(FDevices[iIndex])).sVersionOld;
            }
            else
            {
                sReturn = ((TDevice)(FDevices[iIndex])).sVersion;
            }

            if (FDebug)
            {
                WriteLog(String.Format("GetPrinterVersion={0}", sReturn));
            }

            return sReturn;
        }
        // DrawBitmap - ein Bitmap für Formularausdruck einlesen
        public Int32 DrawBitmap(Int32 nHandle, string sBitmapFile)
        {

            if (FDebug)
            {
                WriteLog(String.Format("DrawBitmap({0},{1})", nHandle, sBitmapFile));
            }

            Int32 iIndex;
            // An invalid handle returns -1, unlike other methods that pass the CheckHandle code
            // through.
            Int32 iReturn = -1;

            iIndex = CheckHandle(nHandle);
            
            if (iIndex < 0)
            {
                if (FDebug)
                {
                    WriteLog(String.Format("DrawBitmap={0}", iReturn));
                }
                return iReturn;
            }

            if (!IsSecurityOK(nHandle))
            {
                iReturn = -908;

                if (FDebug)
                {
                    WriteLog(String.Format("DrawBitmap={0}", iReturn));
                }

                return iReturn;
            }

            // A missing file and a failed load both return -300.
            if (File.Exists(sBitmapFile))
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(sBitmapFile, FileMode.Open, FileAccess.Read);
                    // The image decoded from the stream is copied into a new Bitmap. This lets the
                    // stored bitmap outlive the stream, which is closed right after; GDI+ images
                    // loaded with FromStream otherwise need their stream kept open.
                    using (Image oImage = Image.FromStream(fs))
                    {
                        ((TDevice)(FDevices[iIndex])).oBitmap = new Bitmap(oImage);
                    }
                    iReturn = 0;
                }
                catch (Exception)
                {
                    // On any failure, a bitmap left on the entry, possibly from an earlier
                    // successful call, is disposed and cleared. A failed load therefore never
                    // leaves a stale image behind.
                    if (((TDevice)(FDevices[iIndex])).oBitmap != null)
                    {
                        ((TDevice)(FDevices[iIndex])).oBitmap.Dispose();
                        ((TDevice)(FDevices[iIndex])).oBitmap = null;
                    }

                    iReturn = -300;
                }
                // The stream is closed after the try/catch, so it is released whether decoding
                // succeeded or threw.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
            else
            {
                iReturn = -300;
            }

            if (FDebug)
            {
                WriteLog(String.Format("DrawBitmap={0}", iReturn));
            }

            return iReturn;
        }
        // DrawBarcodePixel - Barcode in Pixeln bei Ticketdrucker oder Druckmaske
        public Int32 DrawBarcodePixel(Int32 nHandle, Int32 nXPos, Int32 nYPos, Int32 nRotation, Int32 nHeight, String sBarcode, bool lCommHandle)
        {

            if (FDebug)
            {
                WriteLog(String.Format("DrawBarcodePixel({0},{1},{2},{3},{4},{5},{6})", nHandle, nXPos, nYPos, nRotation, nHeight, sBarcode, lCommHandle));
            }

            // iIndex is used on the device path and iIndex2 on the mask path, selected by
            // lCommHandle.
            Int32 iIndex = -1;
            Int32 iIndex2 = -1;
            Int32 iReturn = 0;

            TBarcode tbBarcode;

            // lCommHandle true means nHandle is a device handle, and false means it is a mask
            // handle resolved by CheckMaskHandle.
            if (lCommHandle)
            {
                iIndex = CheckHandle(nHandle);

                // An invalid handle and a device that is not a ticket printer both return -1
                // rather than the CheckHandle code.
                if (iIndex < 0 || !(((TDevice)(FDevices[iIndex])).oDevice is ITicketPrinter))
                {
                    iReturn = -1;
                    if (FDebug)
                    {
                        WriteLog(String.Format("DrawBarcodePixel={0}", iReturn));
                    }
                    return iReturn;
                }
                
                if (!IsSecurityOK(nHandle))
                {
                    iReturn = -908;
                    if (FDebug)
                    {
                        WriteLog(String.Format("DrawBarcodePixel={0}", iReturn));
                    }
                    return iReturn;
                }

                // The list is created on first use. Each call appends, so barcodes accumulate on
                // the entry until they are consumed elsewhere.
                if (((TDevice)(FDevices[iIndex])).aBarcodeArray == null)
                {
                    ((TDevice)(FDevices[iIndex])).aBarcodeArray = new List<TBarcode>();
                }

                // Pixel barcodes are stored with width 0 and the Pixel unit; nothing is printed by
                // this method.
                tbBarcode = new TBarcode();
                tbBarcode.nXPos = nXPos;
                tbBarcode.nYPos = nYPos;
                tbBarcode.nRotation = nRotation;
                tbBarcode.nHeight = nHeight;
                tbBarcode.nWidth = 0;
                tbBarcode.sBarcode = sBarcode;
                tbBarcode.oUnit = TUnit.Pixel;
                ((TDevice)(FDevices[iIndex])).aBarcodeArray.Add(tbBarcode);
            }
            else
            {
                // On the mask path, a negative CheckMaskHandle result is returned unchanged as the
                // error code.
                iIndex2 = CheckMaskHandle(nHandle);
                if (iIndex2 < 0)
                {
                    iReturn = iIndex2;
                    if (FDebug)
                    {
                        WriteLog(String.Format("DrawBarcodePixel={0}", iReturn));
                    }
                    return iReturn;
                }

                // The mask entry must already have a loaded print mask, otherwise -304 is
                // returned.
                if (((TTEDFile)(FTEDFiles[iIndex2])).oPrintMask == null)
                {
                    iReturn = -304;
                    if (FDebug)
                    {
                        WriteLog(String.Format("DrawBarcodePixel={0}", iReturn));
                    }
                    return iReturn;
                }

                if (((TTEDFile)(FTEDFiles[iIndex2])).aBarcodeArray == null)
                {
                    ((TTEDFile)(FTEDFiles[iIndex2])).aBarcodeArray = new List<TBarcode>();
                }

                // Same record as the device path, appended to the mask's own barcode list instead
                // of the device's.
                tbBarcode = new TBarcode();
                tbBarcode.nXPos = nXPos;
                tbBarcode.nYPos = nYPos;
                tbBarcode.nRotation = nRotation;
                tbBarcode.nHeight = nHeight;
                tbBarcode.nWidth = 0;
                tbBarcode.sBarcode = sBarcode;
                tbBarcode.oUnit = TUnit.Pixel;
                ((TTEDFile)(FTEDFiles[iIndex2])).aBarcodeArray.Add(tbBarcode);
            }

            if (FDebug)
            {
                WriteLog(String.Format("DrawBarcodePixel={0}", iReturn));
            }

            return iReturn;
        }
        // DrawBarcodeInch - Barcode bei Ticketdrucker, Codesymbologie: Code 2 of 5 interleaved
        public Int32 DrawBarcodeInch(Int32 nHandle, double nXPos, double nYPos, Int32 nRotation, double nHeight, String sBarcode)
        {
            if (FDebug)
            {
                WriteLog(String.Format("DrawBarcodeInch({0},{1},{2},{3},{4},{5})", nHandle, nXPos, nYPos, nRotation, nHeight, sBarcode));
            }

            Int32 iIndex;
            // iReturn starts at 0, and the invalid-handle exit returns this value unchanged.
            Int32 iReturn=0;

            iIndex = CheckHandle(nHandle);
            
            if (iIndex < 0)
            {
                if (FDebug)
                {
                    WriteLog(String.Format("DrawBarcodeInch={0}", iReturn));
                }
                return iReturn;
            }

            if (!IsSecurityOK(nHandle))
            {
                iReturn = -908;
                if (FDebug)
                {
                    WriteLog(String.Format("DrawBarcodeInch={0}", iReturn));
                }
                return iReturn;
            }

            try
            {
                if (((TDevice)(FDevices[iIndex])).oDevice is ITicketPrinter)
                {
                    // When X, Y and height are all -1, or the device is a WindowsPrinterDevice,
                    // the barcode is queued in the list. Any other ticket printer gets the barcode
                    // built into a DataCarrier instead.
                    if ((nXPos == -1 && nYPos == -1 && nHeight == -1) || ((TDevice)(FDevices[iIndex])).oDevice is WindowsPrinterDevice)
                    {
                        if (((TDevice)(FDevices[iIndex])).aBarcodeArray == null)
                        {
                            ((TDevice)(FDevices[iIndex])).aBarcodeArray = new List<TBarcode>();
                        }

                        TBarcode tbBarcode = new TBarcode();
                        tbBarcode.nXPos = nXPos;
                        tbBarcode.nYPos = nYPos;
                        tbBarcode.nRotation = nRotation;
                        // nWidth is set to 0 only when real positions were given. With the all -1
                        // arguments, nWidth keeps whatever value a new TBarcode has.
                        if (!(nXPos == -1 && nYPos == -1 && nHeight == -1))
                        {
                            tbBarcode.nWidth = 0;
                        }
                        tbBarcode.nHeight = nHeight;
                        tbBarcode.sBarcode = sBarcode;
                        tbBarcode.oUnit = TUnit.Millimiter;
                        ((TDevice)(FDevices[iIndex])).aBarcodeArray.Add(tbBarcode);
                    }
                    else
                    {
                        ((TDevice)(FDevices[iIndex])).dcBarcode = new DataCarrier(new BarcodeTicketIdentification(sBarcode));
                        ((TDevice)(FDevices[iIndex])).dcBarcode.ReadPosition = DataCarrierReadWritePosition.TrackWrite;

                        // This module width and the ratio below are the inputs to the Interleaved
                        // 2 of 5 width calculation.
                        double approxModuleWidth = 0.254; // in inches

                        // CoderLightDevice uses a ratio of 2.5, and every other ticket printer
                        // uses 2.333333.
                        double barcodeRatio;
                        if (((TDevice)(FDevices[iIndex])).oDevice is CoderLightDevice)
                            barcodeRatio = 2.5;
                        else
                            barcodeRatio = 2.333333;

                        // The value computed from the barcode length, module width and ratio is a
                        // width despite the variable name. It is passed as the third
                        // BarcodePosition argument, while the caller's nHeight goes fourth.
                        double height = DataCarrierHelper.CalculateI2Of5BarcodeWidth(sBarcode.Length, (float)(approxModuleWidth), (float)(barcodeRatio));
                        
                        // The position is built in float from the caller's doubles, with
                        // left-to-right direction and near alignment, then added to the data
                        // carrier as a barcode layer.
                        BarcodePosition bcp = new BarcodePosition((float)nXPos, (float)nYPos, (float)height, (float)nHeight, BarcodeDirection.FromLeftToRight, StringAlignment.Near);
                        //Aufbau: Identification -> DataCarrier -> BarcodePosition -> ReadWritePosition
                        DataCarrierModifier.CreateBarcodeLayer(((TDevice)(FDevices[iIndex])).dcBarcode, sBarcode, bcp);
                    }
                    // Both the queued branch and the data-carrier branch report success as 0.
                    iReturn = 0;
                }
                else
                {
                    // Devices that are not ticket printers get -1, and nothing is stored.
                    iReturn = -1;
                }
            }
            catch (TorvoZo.Oss.Devices.OposDeviceException oEx)
            {
                // The ErrorHandling code becomes the result. A data carrier assigned before the
                // exception stays on the entry.
                iReturn = ErrorHandling(oEx, "DrawBarcodeInch");
            }
            catch (TorvoZo.Oss.Devices.Bll4DeviceException oEx)
            {
                iReturn = ErrorHandling(oEx, "DrawBarcodeInch");
            }
            catch (TorvoZo.Oss.Devices.DeviceException oEx)
            {
                iReturn = ErrorHandling(oEx, "DrawBarcodeInch");
            }

            if (FDebug)
            {
                WriteLog(String.Format("DrawBarcodeInch={0}", iReturn));
            }

            return iReturn;
        }
        // SetBarcodeVerify - 2D-Verify einschalten
        public Int32 SetBarcodeVerify(Int32 nHandle, bool lVerify)
        {

            if (FDebug)
            {
                WriteLog(String.Format("SetBarcodeVerify({0},{1})", nHandle, lVerify));
            }

            Int32 iIndex;
            Int32 iReturn;

            // The flag is only stored on the entry, and no device call is made here.
            iIndex = CheckHandle(nHandle);
            if (iIndex < 0)
            {
                iReturn = iIndex;
            }
            else
            {
                if (!IsSecurityOK(nHandle))
                {
                    iReturn = -908;
                }
                else
                {
                    ((TDevice)(FDevices[iIndex])).lVerify = lVerify;
                    iReturn = 0;
                }
            }

            if (FDebug)
            {
                WriteLog(String.Format("SetBarcodeVerify={0}", iReturn));
            }

            return iReturn;
        }
    }
}
