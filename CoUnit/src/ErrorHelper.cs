/*
 * Splits a 32-bit HRESULT into its standard fields (severity bit 31, customer bit 29, facility
 * bits 16 to 28, code bits 0 to 15) and, for facility ITF, splits the code further into a device
 * type in bits 9 to 15 and an error in bits 0 to 8.
 */
namespace CoUnit
{
    // Helper class to analyze error codes.

    internal class ErrorHelper
    {
        public static int GET_CO460_ERROR_FROM_HRESULT(int hr)
        {
            int scode = GET_SDCODE_FROM_HRESULT(hr);
            return (scode & 0x3f);
        }

        /// <summary>
        /// For CO460 the 9-bit error holds a subtype in bits 6 to 8 and an error in bits 0 to 5:
        /// error 0xC5 gives subtype 3 and error 5. Non-ITF values give 0 for both.
        /// </summary>
        public static int GET_CO460_SUBTYPE_FROM_HRESULT(int hr)
        {
            int scode = GET_SDCODE_FROM_HRESULT(hr);
            return ((scode >> 6) & 0x7);
        }

        private static int GET_SDCODE_FROM_HRESULT(int hr)
        {
            if (HRESULT_FACILITY(hr) != (int)FACILITY.ITF) return 0;
            return GET_SDCODE_FROM_SCODE(HRESULT_CODE(hr));
        }

        private static int GET_SDCODE_FROM_SCODE(int code)
        {
            return (code & 0x1ff);
        }

        public static bool IS_SDITF_HRESULT(int hr)
        {
            // True only for ITF HRESULTs with a nonzero type. Example: 0x80041A05 has facility 4
            // and code 0x1A05, giving type 13 and error 5.
            return (HRESULT_FACILITY(hr) == (int)FACILITY.ITF && GET_SDTYPE_FROM_CODE(HRESULT_CODE(hr)) != 0);
        }

        public static int GET_SDTYPE_FROM_HRESULT(int hr)
        {
            if (HRESULT_FACILITY(hr) != (int)FACILITY.ITF) return 0;
            return GET_SDTYPE_FROM_CODE(HRESULT_CODE(hr));
        }

        public static int GET_SDERROR_FROM_HRESULT(int hr)
        {
            if (HRESULT_FACILITY(hr) != (int)FACILITY.ITF) return 0;
            return GET_SDERROR_FROM_CODE(HRESULT_CODE(hr));
        }

        public static int GET_SDERROR_FROM_CODE(int code)
        {
            return (code & 0x1ff);
        }

        public static int GET_SDTYPE_FROM_CODE(int code)
        {
            return ((code >> 9) & 0x7f);
        }

        public static int HRESULT_FACILITY(int hr)
        {
            return ((hr >> 16) & 0x1fff);
        }

        public static int HRESULT_CODE(int hr)
        {
            return (hr & 0xFFFF);
        }

        public static int HRESULT_SEVERITY(int hr)
        {
            return ((hr >> 31) & 0x1);
        }

        public static int HRESULT_CUSTOM(int hr)
        {
            return ((hr >> 29) & 0x1);
        }
    }
}
