using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace CoUnit
{
    #region [Helpers] CoUnitHelper
    /// <summary>
    /// Helper class for CoUnit. Helps with error messages, bit analyzations
    /// and so on.
    /// </summary>
    public class CoUnitHelper
    {
        /// <summary>
        /// Creates a more specific CoUnit exception on basis of the HResult.
        /// </summary>
        public static System.Exception CreateCoUnitException(COMException exc)
        {
            // The original COMException is kept as the inner exception, so the raw HRESULT is
            // still available.
            return new CoUnitException(CreatetMessageFromHResult(exc.ErrorCode), exc);
        }

        /// <summary>
        /// Creates ugly, but helpful exception messages for debugging.
        /// </summary>
        public static string CreatetMessageFromHResult(int hResult)
        {
            // This generic hex message is the fallback when the HRESULT is not an interface code
            // or its type has no case below.
            string message = String.Format("TorvoZo-CoUnit-Error: '{0:X}'", hResult);

            // severity, custom, facility and code are extracted here; only severity is used below.
            int severity = ErrorHelper.HRESULT_SEVERITY(hResult);
            int custom = ErrorHelper.HRESULT_CUSTOM(hResult);
            int facility = ErrorHelper.HRESULT_FACILITY(hResult);
            int code = ErrorHelper.HRESULT_CODE(hResult);

            if (ErrorHelper.IS_SDITF_HRESULT(hResult))
            {
                int itfType  = ErrorHelper.GET_SDTYPE_FROM_HRESULT(hResult);
                int itfError = ErrorHelper.GET_SDERROR_FROM_HRESULT(hResult);

                switch (itfType) 
                {
                    // Type 10 errors are negated when the severity bit is set, so the enum lookup
                    // sees the negative value.
                    case 10:
                        if (severity == 1)
                            itfError = itfError * -1;

                        message = String.Format("TorvoZo-CoUnit-SDCOMMDEV-Error: '{0}'",
                            (SDCOMM_ERROR)itfError);
                        break;

                    // Type 11 keeps the generic hex message.
                    case 11:
                        break;

                    case 12:
                        message = String.Format("TorvoZo-CoUnit-SDIODEV-Error: '{0}'",
                            (SDIODeviceError)itfError);
                        break;

                    case 13:
                        message = String.Format("TorvoZo-CoUnit-DataMedium-Error: '{0}'",
                            (DataMediumError)itfError);
                        break;

                    // CO460 codes split into a 3-bit sub-type and a 6-bit error, so error_code is
                    // always between 0 and 63.
                    case 24: // CO460
                        message = "TorvoZo-CoUnit-CO460-Error";
                        int error_sub_type = ErrorHelper.GET_CO460_SUBTYPE_FROM_HRESULT(hResult);
                        int error_code     = ErrorHelper.GET_CO460_ERROR_FROM_HRESULT(hResult);
                        switch((CO460_SUBTYPE)error_sub_type)
                        {
                            case CO460_SUBTYPE.MOVE:
                                // The 0x{0,02:X2} format shows the same error number again as two
                                // hex digits, for example 37 gives '37' (0x25).
                                message = String.Format("TorvoZo-CoUnit-CO460-Tansport-Error: '{0}' (0x{0,02:X2})", error_code);
                                break;
                            case CO460_SUBTYPE.WRITE:
                                message = String.Format("TorvoZo-CoUnit-CO460-Write-Error: '{0}' (0x{0,02:X2})", error_code);
                                break;
                            case CO460_SUBTYPE.READ:
                                message = String.Format("TorvoZo-CoUnit-CO460-Read-Error: '{0}' (0x{0,02:X2})", error_code);
                                break;
                            // Sub-type COMMON and the unnamed values 4 to 7 fall through to this
                            // extended message.
                            default:
                                message = String.Format("TorvoZo-CoUnit-CO460-Extended-Error: type={0}, error={1} (0x{1,02:X2})", 
                                    error_sub_type, error_code);
                                break;
                        }
                        break;
                }
            }

            return message;
        }

        #region Bit tests

        /// <summary>
        /// Negative bit numbers are not rejected; C# masks the shift count to its lower six bits,
        /// so -1 tests bit 63.
        /// </summary>
        public static bool TestBit(long value, int bitNumber)
        {
            if (bitNumber > 63)
                throw new System.ArgumentOutOfRangeException("bitNumber", 
                    "bit number exceeds the range of the value");

            long mask = 1;
            mask <<= bitNumber;
            return ((value & mask) != 0);
        }

        /// <summary>
        /// For int the shift count is masked to five bits, so a negative bitNumber also tests a
        /// high bit rather than throwing.
        /// </summary>
        public static bool TestBit(int value, int bitNumber)
        {
            if (bitNumber > 31)
                throw new System.ArgumentOutOfRangeException("bitNumber", 
                    "bit number exceeds the range of the value");

            int mask = 1;
            mask <<= bitNumber;
            return ((value & mask) != 0);
        }
        #endregion

        #region Bit analyzations

        /// <summary>
        /// Returns array (integer values!) of all supported chip types. Use this for
        /// debugging.
        /// </summary>
        public static int[] DecodeSupportedChipIds(ulong supportedChipIDsRaw)
        {
            List<int> l = new List<int>();
            // Each set bit i of the raw mask becomes chip id i; for example 0b1010 gives [1, 3].
            for (int i = 0; i < 64; i++)
            {
                if(TestBit((long)supportedChipIDsRaw, i) )
                {
                    l.Add(i);
                }
            }
            return l.ToArray();
        }

        /// <summary>
        /// Returns array (MediumPosition values!) of all supported medium positions. Use this for
        /// debugging.
        /// </summary>
        public static MediumPosition[] DecodeSupportedMediumPositions(uint supportedMediumPositionsRaw)
        {
            List<MediumPosition> l = new List<MediumPosition>();
            // Only bits 0 to 30 are scanned; bit 31 of the raw mask is ignored.
            for (int i = 0; i < 31; i++)
            {
                if(TestBit((int)supportedMediumPositionsRaw, i) )
                    l.Add((MediumPosition)i);
            }
            return l.ToArray();
        }

        /// <summary>
        /// Returns true if the mediumposition can exist in an array of posiions and false if not.
        /// </summary>
        public static bool MediumPositionListContains(MediumPosition[] positionList, MediumPosition position)
        {
            bool found = false;
            foreach (MediumPosition p in positionList)
            {
                if (p == position) 
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Returns array (IOPosition values!) of all supported io positions. Use this for
        /// debugging.
        /// </summary>
        public static IOPosition[] DecodeSupportedIOPositions(uint supportedIOPositionsRaw)
        {
            List<IOPosition> l = new List<IOPosition>();
            // Only bits below IOPosition.Max (0 to 2) are checked, so IOPosition.Auto is never
            // returned.
            for (int i = 0; i < (int)IOPosition.Max; i++)
            {
                if(TestBit((int)supportedIOPositionsRaw, i) )
                    l.Add((IOPosition)i);
            }
            return l.ToArray();
        }

        /// <summary>
        /// Returns true if the IOPosition can exist in an array of posiions and false if not.
        /// </summary>
        public static bool IOPositionListContains(IOPosition[] positionList, IOPosition position)
        {
            bool found = false;
            foreach (IOPosition p in positionList)
            {
                if (p == position) 
                {
                    found = true;
                    break;
                }
            }
            return found;
        }
        #endregion

        #region Analyzations

        /// <summary>
        /// Returns all allover allowed chip ids as string. Use this function for debugging
        /// or helpful exceptions.
        /// </summary>
        public static string ConvertToString(int[] chipIds)
        { 
            // Every id is followed by ", ", so the result ends with a trailing separator and an
            // empty array gives "".
            StringBuilder retString = new StringBuilder();
            foreach(int id in chipIds)
            {
                retString.Append(id.ToString());
                retString.Append(", ");
            }
            return retString.ToString();
        }

        /// <summary>
        /// Returns all allover allowed medium positions as string. Use this function for debugging
        /// or helpful exceptions.
        /// </summary>
        public static string ConvertToString(MediumPosition[] mediumPositions)
        {
            StringBuilder retString = new StringBuilder();
            foreach(MediumPosition m in mediumPositions)
            {
                retString.Append(m.ToString());
                retString.Append(", ");
            }
            return retString.ToString();
        }

        /// <summary>
        /// Returns all allover allowed io positions as string. Use this function for debugging
        /// or helpful exceptions.
        /// </summary>
        public static string ConvertToString(IOPosition[] ioPositions)
        {
            StringBuilder retString = new StringBuilder();
            foreach (IOPosition m in ioPositions)
            {
                retString.Append(m.ToString());
                retString.Append(", ");
            }
            return retString.ToString();
        }
        #endregion Analyzations
    }
    #endregion [Helpers] CoUnitHelper
} 
