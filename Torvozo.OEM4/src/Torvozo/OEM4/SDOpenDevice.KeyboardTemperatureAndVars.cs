/*
 * Exposes a handle-based API over a device layer that returns integer status codes. It covers
 * ticket mask variables, printing and coding flags, a key-input buffer, print head warm-up and
 * preheat timeouts, and per-track coding variables. Each public method first turns the caller's
 * handle into an index with CheckHandle, CheckMaskHandle or CheckTrackHandle, returns a negative
 * result unchanged, and otherwise works on the FDevices, FTEDFiles or FTracks entry at that index.
 * Device calls are wrapped in Claim and a later Release when the device reports itself claimed,
 * and ErrorHandling turns device exceptions into return codes. KeyboardRead caches key text in the
 * device entry's sKeyboard, which GetKey then reads one character at a time, so KeyboardRead must
 * run first.
 */
namespace Torvozo.OEM4
{
    using System;
    using System.Text;
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Devices;
    using TorvoZo.Oss.Common.Ticketing;

    public partial class SDOpenDevice : ISDOpenDevice
    {
        /// <summary>
        /// Converts one mask variable to text in sValue and returns 0, or a negative code; on any
        /// failure sValue keeps whatever the caller passed in. The variable's nVarType picks the
        /// stored field: 1 the integer nValue, 2 the float fValue formatted with the current
        /// culture, 3 dtValue as two-digit day, month, four-digit year and 24-hour time, and any
        /// other type the string field sValue. Example: type 1 with nValue 42 gives "42".
        /// </summary>
        public int GetTicketVariable(int nMaskHandle, int nVarNr, ref string sValue)
        {
            int x;
            int nIndex;
            // The mask handle becomes an index into FTEDFiles; a negative result is already the
            // error code and is returned as is.
            x = this.CheckMaskHandle(nMaskHandle);
            if (x < 0)
            {
                if (FDebug)
                    __Global.WriteLog(string.Format("GetTicketVariable={0}", x));
                return x;
            }

            // GetMaskVarIndex gives -1 when the number does not map to a variable of this mask,
            // and that case turns into -52 below.
            nIndex = this.GetMaskVarIndex(x, nVarNr, true);
            if (nIndex != -1)
            {
                if (((TTEDFile)(FTEDFiles[x])).aMaskVar[nIndex].nVarType == 1)
                    sValue = ((TTEDFile)(FTEDFiles[x])).aMaskVar[nIndex].nValue.ToString();
                else if (((TTEDFile)(FTEDFiles[x])).aMaskVar[nIndex].nVarType == 2)
                    sValue = string.Format("{0}", ((TTEDFile)(FTEDFiles[x])).aMaskVar[nIndex].fValue);
                else if (((TTEDFile)(FTEDFiles[x])).aMaskVar[nIndex].nVarType == 3)
                    sValue = ((TTEDFile)(FTEDFiles[x])).aMaskVar[nIndex].dtValue.ToString("dd.MM.yyyy HH:mm:ss");
                else
                    sValue = ((TTEDFile)(FTEDFiles[x])).aMaskVar[nIndex].sValue;
                x = 0;
            }
            else
                x = -52;          //Ticketvar not allowed

            if (FDebug)
                __Global.WriteLog(string.Format("GetTicketVariable={0}", x));
            return x;
        }

        /// <summary>
        /// Empties the per-ticket data held for a handle. lCommHandle decides whether nMaskHandle
        /// is checked as a device handle, so x indexes FDevices, or as a mask handle, so x indexes
        /// FTEDFiles; only that one table is touched. Returns 0, the negative check code, or -1 if
        /// clearing throws.
        /// </summary>
        public int RemoveTicketVars(int nMaskHandle, bool lCommHandle)
        {
            int x;
            int nIndex;
            int nExRC;

            if (FDebug)
                __Global.WriteLog(string.Format("RemoveTicketVars({0},{1})", nMaskHandle, lCommHandle));

            if (lCommHandle)
                x = this.CheckHandle(nMaskHandle);
            else
                x = this.CheckMaskHandle(nMaskHandle);

            if (x < 0)
                nExRC = x;
            else
            {
                try
                {
                    // For a mask, the variable, bitmap-variable and barcode lists are emptied in
                    // place rather than replaced, so any holder of those list objects sees them
                    // empty; only the single bitmap reference is set to null.
                    if (lCommHandle == false)
                    {

                        if (((TTEDFile)(FTEDFiles[x])).aMaskVar != null)
                            ((TTEDFile)(FTEDFiles[x])).aMaskVar.Clear();
                        if (((TTEDFile)(FTEDFiles[x])).aMaskVarBitmap != null)
                            ((TTEDFile)(FTEDFiles[x])).aMaskVarBitmap.Clear();
                        if (((TTEDFile)(FTEDFiles[x])).oBitmap != null)
                            ((TTEDFile)(FTEDFiles[x])).oBitmap = null;
                        if (((TTEDFile)(FTEDFiles[x])).aBarcodeArray != null)
                            ((TTEDFile)(FTEDFiles[x])).aBarcodeArray.Clear();
                    }
                    else
                    {
                        // For a device, only its barcode list and dcBarcode are cleared, and mask
                        // variables stay as they are.
                        if (((TDevice)(FDevices[x])).aBarcodeArray != null)
                            ((TDevice)(FDevices[x])).aBarcodeArray.Clear();
                        if (((TDevice)(FDevices[x])).dcBarcode != null)
                            ((TDevice)(FDevices[x])).dcBarcode = null;
                    }
                    nExRC = 0;
                }
                catch (Exception e)
                {
                    // Any exception type lands here as -1, and the exception itself is not logged.
                    nExRC = -1;
                }
            }

            if (FDebug)
                __Global.WriteLog(string.Format("RemoveTicketVars={0}", nExRC));
            return nExRC;
        }

        /// <summary>
        /// Sets the printing flag for one mask, or for the whole object through FPrinting when
        /// nMaskHandle is -1; the -1 case skips handle validation. Returns 0, or the negative check
        /// result for a bad mask handle.
        /// </summary>
        public int SetPrinting(int nMaskHandle, bool lPrinting)
        {
            int x;
            if (FDebug)
                __Global.WriteLog(string.Format("SetPrinting({0},{1})", nMaskHandle, lPrinting));

            // Example: SetPrinting(-1, true) sets FPrinting and leaves every mask's own lPrinting
            // unchanged.
            if (nMaskHandle != -1)
            {
                x = this.CheckMaskHandle(nMaskHandle);
                if (x < 0)
                {
                    if (FDebug)
                        __Global.WriteLog(string.Format("SetPrinting={0}", x));
                    return x;
                }
                ((TTEDFile)(FTEDFiles[x])).lPrinting = lPrinting;
            }
            else
                FPrinting = lPrinting;

            x = 0;
            if (FDebug)
                __Global.WriteLog(string.Format("SetPrinting={0}", x));
            return x;
        }

        /// <summary>
        /// Follows the same scheme as SetPrinting for the coding flag: -1 targets FCoding, and any
        /// other value must be a valid mask handle, whose lCoding is then set.
        /// </summary>
        public int SetCoding(int nMaskHandle, bool lCoding)
        {
            int x;
            if (FDebug)
                __Global.WriteLog(string.Format("SetCoding({0},{1})", nMaskHandle, lCoding));

            if (nMaskHandle != -1)
            {
                x = this.CheckMaskHandle(nMaskHandle);
                if (x < 0)
                {
                    if (FDebug)
                        __Global.WriteLog(string.Format("SetCoding={0}", x));
                    return x;
                }
                ((TTEDFile)(FTEDFiles[x])).lCoding = lCoding;
            }
            else
                FCoding = lCoding;

            x = 0;
            if (FDebug)
                __Global.WriteLog(string.Format("SetCoding={0}", x));
            return x;
        }

        /// <summary>
        /// Empties the key input on the device and the cached sKeyboard text. Returns 0, the
        /// negative handle check code, -908 when IsSecurityOK rejects the handle, or the
        /// ErrorHandling code. A device of neither key-detector kind is accepted and returns 0
        /// without any action.
        /// </summary>
        public int KeyboardClear(int nHandle)
        {
            int nExRC;
            int x;

            if (FDebug)
                __Global.WriteLog(string.Format("KeyboardClear({0})", nHandle));
            x = this.CheckHandle(nHandle);
            if (x < 0)
            {
                nExRC = x;
                if (FDebug)
                    __Global.WriteLog(string.Format("KeyboardClear={0}", nExRC));
                return nExRC;
            }

            // Security is checked on the raw handle rather than the index, and only once the
            // handle itself has proved valid.
            if (this.IsSecurityOK(nHandle) == false)
            {
                nExRC = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("KeyboardClear={0}", nExRC));
                return nExRC;
            }

            // A KeyDetectorGateDevice must be claimed before its buffer is read; here the bytes
            // read are discarded, which leaves both the device buffer and sKeyboard empty.
            if (((TDevice)(FDevices[x])).oDevice != null && ((TDevice)(FDevices[x])).oDevice is KeyDetectorGateDevice)
            {
                ((TDevice)(FDevices[x])).sKeyboard = "";

                try
                {
                    ((TDevice)(FDevices[x])).oDevice.Claim();
                    ((KeyDetectorGateDevice)((TDevice)(FDevices[x])).oDevice).ReadKeyboardBuffer('\0', 0);

                    nExRC = 0;
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyBoardClear");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyBoardClear");
                }
            }
            else if (((TDevice)(FDevices[x])).oBaseDevice != null && ((TDevice)(FDevices[x])).oBaseDevice is KeyDetectorGate)
            {
                // The base KeyDetectorGate path has no read call; input is switched off and then
                // on again, and that order leaves the gate accepting input afterwards.
                try
                {
                    ((TDevice)(FDevices[x])).sKeyboard = "";

                    ((KeyDetectorGate)((TDevice)(FDevices[x])).oBaseDevice).DisableKeyboardInput();
                    ((KeyDetectorGate)((TDevice)(FDevices[x])).oBaseDevice).EnableKeyboardInput();

                    nExRC = 0;
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyBoardClear");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyBoardClear");
                }
            }
            else
                nExRC = 0;

            // Device exceptions were caught above, so this release also runs after a failed clear
            // and the claim is not left open.
            if (((TDevice)(FDevices[x])).oDevice != null)
            {
                if (((TDevice)(FDevices[x])).oDevice.IsClaimed())
                {
                    ((TDevice)(FDevices[x])).oDevice.Release();
                }
            }

            return nExRC;
        }

        /// <summary>
        /// Turns key input on and sets lKeyboardEnabled, which KeyboardRead checks before reading a
        /// KeyDetectorGateDevice. Return codes follow the same scheme as KeyboardClear.
        /// </summary>
        public int KeyboardEnable(int nHandle)
        {
            int nExRC;
            int x;
            if (FDebug)
                __Global.WriteLog(string.Format("KeyboardEnable({0})", nHandle));
            x = this.CheckHandle(nHandle);
            if (x < 0)
            {
                nExRC = x;
                if (FDebug)
                    __Global.WriteLog(string.Format("KeyboardEnable={0}", nExRC));
                return nExRC;
            }

            if (this.IsSecurityOK(nHandle) == false)
            {
                nExRC = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("KeyboardEnable={0}", nExRC));
                return nExRC;
            }

            if (((TDevice)(FDevices[x])).oDevice != null && (((TDevice)(FDevices[x])).oDevice is KeyDetectorGateDevice))
            {
                try
                {
                    // A KeyDetectorGateDevice's buffer is read and discarded only while
                    // lKeyboardEnabled is still false, so the first enable drops whatever is
                    // buffered, while a repeat call keeps it.
                    if (((TDevice)(FDevices[x])).lKeyboardEnabled == false)
                    {
                        ((TDevice)(FDevices[x])).oDevice.Claim();
                        ((KeyDetectorGateDevice)((TDevice)(FDevices[x])).oDevice).ReadKeyboardBuffer('\0', 0);
                    }

                    nExRC = 0;
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyboardEnable");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyboardEnable");
                }
            }
            else if (((TDevice)(FDevices[x])).oBaseDevice != null && ((TDevice)(FDevices[x])).oBaseDevice is KeyDetectorGate)
            {
                try
                {
                    ((KeyDetectorGate)((TDevice)(FDevices[x])).oBaseDevice).EnableKeyboardInput();

                    nExRC = 0;
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyboardEnable");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyboardEnable");
                }
            }
            else
                nExRC = 0;



            ((TDevice)(FDevices[x])).lKeyboardEnabled = true;

            // lKeyboardEnabled is true at this point whatever the outcome, including a failed
            // device call or a device of neither key-detector type; the release then undoes any
            // claim taken above.
            if (((TDevice)(FDevices[x])).oDevice != null)
            {
                if (((TDevice)(FDevices[x])).oDevice.IsClaimed())
                {
                    ((TDevice)(FDevices[x])).oDevice.Release();
                }
            }

            return nExRC;
        }

        /// <summary>
        /// Clears lKeyboardEnabled before touching the device, so the flag is false even if
        /// DisableKeyboardInput throws. Only the base KeyDetectorGate has input turned off on the
        /// device itself. For a KeyDetectorGateDevice only the flag changes, which makes
        /// KeyboardRead stop reading and return the cached length. This method never claims a
        /// device, so it has no release step.
        /// </summary>
        public int KeyboardDisable(int nHandle)
        {
            int nExRC;
            int x;

            if (FDebug)
                __Global.WriteLog(string.Format("KeyboardDisable({0})", nHandle));
            x = this.CheckHandle(nHandle);
            if (x < 0)
            {
                nExRC = x;
                if (FDebug)
                    __Global.WriteLog(string.Format("KeyboardDisable={0}", nExRC));
                return nExRC;
            }

            if (this.IsSecurityOK(nHandle) == false)
            {
                nExRC = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("KeyboardDisable={0}", nExRC));
                return nExRC;
            }

            ((TDevice)(FDevices[x])).lKeyboardEnabled = false;
            if (((TDevice)(FDevices[x])).oBaseDevice != null && ((TDevice)(FDevices[x])).oBaseDevice is KeyDetectorGate)
            {
                try
                {
                    ((KeyDetectorGate)((TDevice)(FDevices[x])).oBaseDevice).DisableKeyboardInput();
                    nExRC = 0;
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyboardDisable");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyboardDisable");
                }
            }
            else
                nExRC = 0;

            return nExRC;
        }

        /// <summary>
        /// Reads pending key bytes, decodes them as UTF-8 into sKeyboard, and returns the number of
        /// decoded characters, or a negative code. The count is in characters, not bytes: the three
        /// bytes of "12#" give 3, while a two-byte UTF-8 character counts as 1.
        /// </summary>
        public int KeyboardRead(int nHandle)
        {
            int nExRC;
            int x;
            byte[] arrbuffer;

            if (FDebug)
                __Global.WriteLog(string.Format("KeyboardRead({0})", nHandle));
            x = this.CheckHandle(nHandle);
            if (x < 0)
            {
                nExRC = x;
                if (FDebug)
                    __Global.WriteLog(string.Format("KeyboardRead={0}", nExRC));
                return nExRC;
            }

            if (this.IsSecurityOK(nHandle) == false)
            {
                nExRC = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("KeyboardRead={0}", nExRC));
                return nExRC;
            }


            if (((TDevice)(FDevices[x])).oDevice != null && ((TDevice)(FDevices[x])).oDevice is KeyDetectorGateDevice)
            {
                try
                {
                    // While key input is disabled, a KeyDetectorGateDevice is not read at all, and
                    // the length of the text kept from the last read is returned instead.
                    if (((TDevice)(FDevices[x])).lKeyboardEnabled)
                    {
                        ((TDevice)(FDevices[x])).oDevice.Claim();
                        arrbuffer = ((KeyDetectorGateDevice)((TDevice)(FDevices[x])).oDevice).ReadKeyboardBuffer('\0', 0);
                        ((TDevice)(FDevices[x])).sKeyboard = Encoding.UTF8.GetString(arrbuffer, 0, arrbuffer.Length);
                    }
                    nExRC = ((TDevice)(FDevices[x])).sKeyboard.Length;
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyboardRead");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyboardRead");
                }
            }
            else if (((TDevice)(FDevices[x])).oBaseDevice != null && ((TDevice)(FDevices[x])).oBaseDevice is KeyDetectorGate)
            {
                try
                {
                    // The base KeyDetectorGate path reads whether or not lKeyboardEnabled is set;
                    // on both paths each read replaces sKeyboard rather than appending to it.
                    arrbuffer = ((KeyDetectorGate)((TDevice)(FDevices[x])).oBaseDevice).ReadKeyboardBuffer();
                    ((TDevice)(FDevices[x])).sKeyboard = Encoding.UTF8.GetString(arrbuffer, 0, arrbuffer.Length);

                    nExRC = ((TDevice)(FDevices[x])).sKeyboard.Length;
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyboardRead");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "KeyboardRead");
                }
            }
            else
                nExRC = 0;
            // This release comes after the device exceptions are handled, so a failed read does
            // not leave the device claimed.
            if (((TDevice)(FDevices[x])).oDevice != null)
            {
                if (((TDevice)(FDevices[x])).oDevice.IsClaimed())
                {
                    ((TDevice)(FDevices[x])).oDevice.Release();
                }
            }

            return nExRC;
        }

        /// <summary>
        /// Returns the numeric code of one character from the text cached by the last KeyboardRead;
        /// the device is never contacted. nBufferIndex is zero-based: after reading "12#", index 0
        /// gives 49, index 2 gives 35, and index 3 or -1 gives 0. A device of neither key-detector
        /// kind also gives 0.
        /// </summary>
        public int GetKey(int nHandle, int nBufferIndex)
        {
            int nExRC;
            int x;

            if (FDebug)
                __Global.WriteLog(string.Format("GetKey({0},{1})", nHandle, nBufferIndex));
            x = this.CheckHandle(nHandle);
            if (x < 0)
            {
                nExRC = x;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetKey={0}", nExRC));
                return nExRC;
            }

            if (this.IsSecurityOK(nHandle) == false)
            {
                nExRC = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetKey={0}", nExRC));
                return nExRC;
            }

            if ((((TDevice)(FDevices[x])).oDevice != null && ((TDevice)(FDevices[x])).oDevice is KeyDetectorGateDevice) || (((TDevice)(FDevices[x])).oBaseDevice != null && ((TDevice)(FDevices[x])).oBaseDevice is KeyDetectorGate))
            {
                try
                {
                    // The bounds check uses the character count of sKeyboard, which is the same
                    // count KeyboardRead returned.
                    if (nBufferIndex >= 0 && nBufferIndex < ((TDevice)(FDevices[x])).sKeyboard.Length)
                        nExRC = Convert.ToByte(((TDevice)(FDevices[x])).sKeyboard[nBufferIndex]);
                    else
                        nExRC = 0;
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "GetKey");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "GetKey");
                }
            }
            else
                nExRC = 0;

            return nExRC;
        }

        /// <summary>
        /// Reports a head temperature value chosen by device type, with the device claimed before
        /// any type check and released afterwards.
        /// </summary>
        public int GetHeadTemperature(int nHandle)
        {
            int x;
            int nExRC = default(int);

            if (FDebug)
                __Global.WriteLog(string.Format("GetHeadTemperature({0})", nHandle));
            x = this.CheckHandle(nHandle);
            if (x < 0)
            {
                nExRC = x;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetHeadTemperature={0}", nExRC));
                return nExRC;
            }

            if (this.IsSecurityOK(nHandle) == false)
            {
                nExRC = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetHeadTemperature={0}", nExRC));
                return nExRC;
            }

            // An entry with no oDevice, or a device type that no branch below matches, keeps the
            // default result of 0.
            if (((TDevice)(FDevices[x])).oDevice != null)
            {
                try
                {
                    ((TDevice)(FDevices[x])).oDevice.Claim();
                    // Co460Device and WindowsPrinterDevice always report the fixed value 57; these
                    // types are tested before OposDevice.
                    if (((TDevice)(FDevices[x])).oDevice is Co460Device || ((TDevice)(FDevices[x])).oDevice is WindowsPrinterDevice)
                    {
                        nExRC = 57;
                    }
                    else
                    {
                        if (((TDevice)(FDevices[x])).oDevice is OposDevice)
                        {
                            // An OposDevice's WarmUpState is passed through unscaled.
                            int status = ((OposDevice)((TDevice)(FDevices[x])).oDevice).WarmUpState;

                            nExRC = status;
                        }
                        else if (((TDevice)(FDevices[x])).oDevice is Cox70TxDevice)
                        {
                            int warmUpState = ((Cox70TxDevice)((TDevice)(FDevices[x])).oDevice).WarmUpState;
                            // A Cox70TxDevice's WarmUpState is scaled by 57/100: 100 gives 57, 0
                            // gives 0, and 50 gives 28.5, which Convert.ToInt32 rounds to the even
                            // value 28.
                            nExRC = Convert.ToInt32((Convert.ToDouble(warmUpState) / 100) * 57);
                        }
                    }
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "GetHeadTemperature");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "GetHeadTemperature");

                }

                // The release follows the catches, so the claim taken before the type checks is
                // undone after both success and device errors.
                if (((TDevice)(FDevices[x])).oDevice.IsClaimed())
                    ((TDevice)(FDevices[x])).oDevice.Release();
            }
            else
                nExRC = 0;

            if (FDebug)
                __Global.WriteLog(string.Format("GetHeadTemperature={0}", nExRC));
            return nExRC;
        }

        /// <summary>
        /// Answers 1 or 0 by device type, or returns a negative code. Co460Device,
        /// WindowsPrinterDevice and OposDevice always give 1, a Cox70TxDevice gives 1 only when
        /// fully warmed up, and any other type or a missing oDevice gives 0.
        /// </summary>
        public int HasOperatingTemperature(int nHandle)
        {
            int x;
            int nExRC = default(int);


            if (FDebug)
                __Global.WriteLog(string.Format("HasOperatingTemperature({0})", nHandle));
            x = this.CheckHandle(nHandle);
            if (x < 0)
            {
                nExRC = x;
                if (FDebug)
                    __Global.WriteLog(string.Format("HasOperatingTemperature={0}", nExRC));
                return nExRC;
            }

            if (this.IsSecurityOK(nHandle) == false)
            {
                nExRC = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("HasOperatingTemperature={0}", nExRC));
                return nExRC;
            }

            if (((TDevice)(FDevices[x])).oDevice != null)
            {
                try
                {
                    if (((TDevice)(FDevices[x])).oDevice is Co460Device || ((TDevice)(FDevices[x])).oDevice is WindowsPrinterDevice)
                    {
                        nExRC = 1;      // Matrix Printer and LaserPrinter have no "warm-up state"
                    }
                    else
                    {
                        if (((TDevice)(FDevices[x])).oDevice is OposDevice)
                        {
                            nExRC = 1;    // No warm-up state for OPOS printers
                        }
                        else if (((TDevice)(FDevices[x])).oDevice is Cox70TxDevice)
                        {
                            ((TDevice)(FDevices[x])).oDevice.Claim();
                            // Only this branch claims the device, because only this branch queries
                            // it. WarmUpState must equal 100 exactly: 99 gives 0, and so does any
                            // value above 100.
                            int warmUpState = ((Cox70TxDevice)((TDevice)(FDevices[x])).oDevice).WarmUpState;

                            if (warmUpState == 100)
                                nExRC = 1;
                            else
                                nExRC = 0;

                        }
                    }
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "HasOperatingTemperature");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "HasOperatingTemperature");
                }

                // Releases the claim taken in the Cox70TxDevice branch; for the other types
                // IsClaimed is checked, but this method claimed nothing.
                if (((TDevice)(FDevices[x])).oDevice.IsClaimed())
                    ((TDevice)(FDevices[x])).oDevice.Release();
            }
            else
                nExRC = 0;

            if (FDebug)
                __Global.WriteLog(string.Format("HasOperatingTemperature={0}", nExRC));
            return nExRC;
        }

        /// <summary>
        /// Passes a preheat timeout unchanged to a Cox70TxDevice, without any range check here.
        /// Returns 0 for devices that take no timeout too, including an entry with no oDevice.
        /// </summary>
        public int SetPreheatingTimeout(int nHandle, int Timeout)
        {
            int x;
            int nExRC;


            if (FDebug)
                __Global.WriteLog(string.Format("SetPreheatingTimeout({0},{1})", nHandle, Timeout));
            x = this.CheckHandle(nHandle);
            if (x < 0)
            {
                nExRC = x;
                if (FDebug)
                    __Global.WriteLog(string.Format("SetPreheatingTimeout={0}", nExRC));
                return nExRC;
            }

            if (this.IsSecurityOK(nHandle) == false)
            {
                nExRC = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("SetPreheatingTimeout={0}", nExRC));
                return nExRC;
            }

            nExRC = 0;
            if (((TDevice)(FDevices[x])).oDevice != null)
            {
                try
                {

                    // An OposDevice is only claimed and then released; no timeout is set on it.
                    if (((TDevice)(FDevices[x])).oDevice is OposDevice)
                    {
                        ((TDevice)(FDevices[x])).oDevice.Claim();
                    }
                    else if (((TDevice)(FDevices[x])).oDevice is Cox70TxDevice)
                    {
                        ((TDevice)(FDevices[x])).oDevice.Claim();
                        ((((TDevice)(FDevices[x])).oDevice as Cox70TxDevice)).SetPreheatTimeout(Timeout);
                    }
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "SetPreheatingTimeout");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "SetPreheatingTimeout");
                }

                if (((TDevice)(FDevices[x])).oDevice.IsClaimed())
                    ((TDevice)(FDevices[x])).oDevice.Release();
            }

            if (FDebug)
                __Global.WriteLog(string.Format("SetPreheatingTimeout={0}", nExRC));
            return nExRC;
        }

        /// <summary>
        /// Returns a Cox70TxDevice's preheat timeout, or 0 in every other case. A negative
        /// ErrorHandling code comes back through the same return value as the timeout.
        /// </summary>
        public int GetPreheatingTimeout(int nHandle)
        {
            int x;
            int nExRC;


            if (FDebug)
                __Global.WriteLog(string.Format("GetPreheatingTimeout({0})", nHandle));
            x = this.CheckHandle(nHandle);
            if (x < 0)
            {
                nExRC = x;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetPreheatingTimeout={0}", nExRC));
                return nExRC;
            }

            if (this.IsSecurityOK(nHandle) == false)
            {
                nExRC = -908;
                if (FDebug)
                    __Global.WriteLog(string.Format("GetPreheatingTimeout={0}", nExRC));
                return nExRC;
            }

            nExRC = 0;
            if (((TDevice)(FDevices[x])).oDevice != null)
            {
                try
                {
                    if (((TDevice)(FDevices[x])).oDevice is OposDevice)
                    {
                        ((TDevice)(FDevices[x])).oDevice.Claim();

                    }
                    else if (((TDevice)(FDevices[x])).oDevice is Cox70TxDevice)
                    {
                        ((TDevice)(FDevices[x])).oDevice.Claim();
                        // The value comes straight from GetPreheatTimeout without any conversion.
                        nExRC = (((TDevice)(FDevices[x])).oDevice as Cox70TxDevice).GetPreheatTimeout();

                    }
                }
                catch (Bll4DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "GetPreheatingTimeout");
                }
                catch (DeviceException e)
                {
                    nExRC = this.ErrorHandling(e, "GetPreheatingTimeout");
                }

                if (((TDevice)(FDevices[x])).oDevice.IsClaimed())
                    ((TDevice)(FDevices[x])).oDevice.Release();
            }
            if (FDebug)
                __Global.WriteLog(string.Format("GetPreheatingTimeout={0}", nExRC));
            return nExRC;
        }

        /// <summary>
        /// Stores the variable bit offset on a data-carrier track and zeroes nVarBitBegin. With
        /// SetVarBitBegin, the last call wins and the other setting is reset to 0. Returns 0 or a
        /// negative check code.
        /// </summary>
        public int SetVarBitOffset(int nHandle, int nBitOffset, bool lCommHandle)
        {
            int nExRC;
            int x, rc, nTrack;

            if (FDebug)
                __Global.WriteLog(string.Format("SetVarBitOffset({0},{1},{2})", nHandle, nBitOffset, lCommHandle));

            // With lCommHandle, nHandle is a device handle; it is validated and then mapped to the
            // handle of the first track whose nCommHandle equals it.
            if (lCommHandle)
            {
                x = this.CheckHandle(nHandle);
                if (x < 0)
                {
                    nExRC = x;
                    if (FDebug)
                        __Global.WriteLog(string.Format("SetVarBitOffset={0}", nExRC));
                    return nExRC;
                }

                // If no track matches, nTrack stays -1, and CheckTrackHandle below decides which
                // error is returned.
                nTrack = -1;
                for (int i = 0; i <= FTracks.Count - 1; i++)
                {
                    if (FTracks[i] != null && ((TDataCarrier)(FTracks[i])).nCommHandle == nHandle)
                    {
                        nTrack = ((TDataCarrier)(FTracks[i])).nHandle;
                        break;
                    }
                }
            }
            else
                nTrack = nHandle;

            // CheckTrackHandle turns the track handle into an index into FTracks; the values
            // stored after it are taken as given, without range checks.
            rc = this.CheckTrackHandle(nTrack);
            if (rc < 0)
            {
                nExRC = rc;
                if (FDebug)
                    __Global.WriteLog(string.Format("SetVarBitOffset={0}", nExRC));
                return nExRC;
            }

            ((TDataCarrier)(FTracks[rc])).nVarBitOffset = nBitOffset;
            ((TDataCarrier)(FTracks[rc])).nVarBitBegin = 0;
            nExRC = 0;
            return nExRC;
        }

        /// <summary>
        /// Mirrors SetVarBitOffset: stores nVarNo as nVarBitBegin, zeroes nVarBitOffset, and uses
        /// the same device-to-track lookup when lCommHandle is set.
        /// </summary>
        public int SetVarBitBegin(int nHandle, int nVarNo, bool lCommHandle)
        {
            int nExRC;
            int x, rc, nTrack;

            if (FDebug)
                __Global.WriteLog(string.Format("SetVarBitBegin({0},{1},{2})", nHandle, nVarNo, lCommHandle));

            if (lCommHandle)
            {
                x = this.CheckHandle(nHandle);
                if (x < 0)
                {
                    nExRC = x;
                    if (FDebug)
                        __Global.WriteLog(string.Format("SetVarBitBegin={0}", nExRC));
                    return nExRC;
                }

                // Takes the first track bound to this device handle; a later track with the same
                // nCommHandle is never reached.
                nTrack = -1;
                for (int i = 0; i <= FTracks.Count - 1; i++)
                {
                    if (FTracks[i] != null && ((TDataCarrier)(FTracks[i])).nCommHandle == nHandle)
                    {
                        nTrack = ((TDataCarrier)(FTracks[i])).nHandle;
                        break;
                    }
                }
            }
            else
                nTrack = nHandle;

            rc = this.CheckTrackHandle(nTrack);
            if (rc < 0)
            {
                nExRC = rc;
                if (FDebug)
                    __Global.WriteLog(string.Format("SetVarBitBegin={0}", nExRC));
                return nExRC;
            }
            ((TDataCarrier)(FTracks[rc])).nVarBitBegin = nVarNo;
            ((TDataCarrier)(FTracks[rc])).nVarBitOffset = 0;
            nExRC = 0;
            return nExRC;
        }

        /// <summary>
        /// Writes an integer into the coding-mask item whose VariableName, read as a number, equals
        /// nVarNr. Returns 0 when an item matched, -52 when none did, -53 when an exception
        /// occurred, or a negative handle check code.
        /// </summary>
        public int SetIData(int nHandle, int nVarNr, int nValue, bool lCommHandle)
        {
            int nExRC;
            int x, rc, nTrack;

            if (FDebug)
                __Global.WriteLog(string.Format("SetIData({0},{1},{2},{3})", nHandle, nVarNr, nValue, lCommHandle));

            if (lCommHandle)
            {
                x = this.CheckHandle(nHandle);
                if (x < 0)
                {
                    nExRC = x;
                    if (FDebug)
                        __Global.WriteLog(string.Format("SetIData={0}", nExRC));
                    return nExRC;
                }

                nTrack = -1;
                for (int i = 0; i <= FTracks.Count - 1; i++)
                {
                    if (FTracks[i] != null && ((TDataCarrier)(FTracks[i])).nCommHandle == nHandle)
                    {
                        nTrack = ((TDataCarrier)(FTracks[i])).nHandle;
                        break;
                    }
                }
            }
            else
                nTrack = nHandle;

            rc = this.CheckTrackHandle(nTrack);
            if (rc < 0)
            {
                nExRC = rc;
                if (FDebug)
                    __Global.WriteLog(string.Format("SetIData={0}", nExRC));
                return nExRC;
            }

            // A track without an oCodingMask, or a name that cannot be parsed, ends in the catch
            // below with -53.
            try
            {
                // -52 stays the result unless the loop finds a matching item.
                nExRC = -52;
                for (int i = 0; i <= ((TDataCarrier)(FTracks[rc])).oCodingMask.CodingMaskItems.Count - 1; i++)
                {
                    // VariableName is parsed with Convert.ToInt32 on each pass, so a name that is
                    // not a whole number throws and stops the search, even when a later item would
                    // have matched.
                    if (Convert.ToInt32(((TDataCarrier)(FTracks[rc])).oCodingMask.CodingMaskItems[i].VariableName) == nVarNr)
                    {
                        // For a float item the integer is converted to float: 7 becomes 7.0, but
                        // 16777217 becomes 16777216, because float keeps only 24 bits of
                        // precision. A matched item of any other type is left unchanged and the
                        // method still returns 0.
                        if (((TDataCarrier)(FTracks[rc])).oCodingMask.CodingMaskItems[i] is CodingMaskItemInteger)
                            ((CodingMaskItemInteger)(((TDataCarrier)(FTracks[rc])).oCodingMask.CodingMaskItems[i])).Value = nValue;
                        else if (((TDataCarrier)(FTracks[rc])).oCodingMask.CodingMaskItems[i] is CodingMaskItemFloat)
                            ((CodingMaskItemFloat)(((TDataCarrier)(FTracks[rc])).oCodingMask.CodingMaskItems[i])).Value = Convert.ToSingle(nValue);
                        nExRC = 0;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                nExRC = -53;
            }

            if (FDebug)
                __Global.WriteLog(string.Format("SetIData={0}", nExRC));
            return nExRC;
        }
    }
}
