// Code 128 encoder the barcode generator calls but the first commit does not hold; written from
// its callers and the Code 128 symbology (code set B, and code set C for even-length digit strings).
using System.Collections.Generic;
using System.Text;

namespace TorvoZo.Oss.Devices.Barcodes
{
    /// <summary>
    /// Encodes data as Code 128 stripes: "1" for a dark module, "0" for a light one.
    /// </summary>
    public class Code128 : BarcodeCommon, IBarcode
    {
        /// <summary>
        /// Each entry is indexed by a symbol value from 0 to 106 and gives the widths, in modules,
        /// of alternating bars and spaces, starting with a bar. Most entries hold six widths; the
        /// last one, used for Stop, holds seven.
        /// </summary>
        private static readonly string[] Patterns =
        {
            "212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213",
            "221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132",
            "221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211",
            "212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313",
            "231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331",
            "231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111",
            "314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214",
            "112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111",
            "111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141",
            "214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141",
            "114131", "311141", "411131", "211412", "211214", "211232", "2331112"
        };

        /// <summary>
        /// Start and stop values index Patterns just like data values do, and the start value also
        /// seeds the checksum.
        /// </summary>
        private const int StartB = 104;
        private const int StartC = 105;
        private const int Stop = 106;

        /// <summary>
        /// This stays empty until Encode runs; Encoded_Value then returns the result of the last
        /// call.
        /// </summary>
        private string _encodedValue = string.Empty;

        public Code128(string input)
        {
            _rawData = input;
        }

        public string Encoded_Value
        {
            get { return _encodedValue; }
        }

        public string Encode()
        {
            List<int> values = new List<int>();
            // Code set C packs two digits into one value, so it is chosen only for a non-empty,
            // even-length, all-digit string. "1234" becomes 105, 12, 34, while "123" and the empty
            // string go through code set B.
            bool codeC = RawData.Length > 0 && RawData.Length % 2 == 0 && CheckNumericOnly(RawData);
            if (codeC)
            {
                values.Add(StartC);
                for (int i = 0; i < RawData.Length; i += 2)
                {
                    values.Add(int.Parse(RawData.Substring(i, 2)));
                }
            }
            else
            {
                values.Add(StartB);
                foreach (char c in RawData)
                {
                    // Code set B covers characters 32 to 127, which map to values 0 to 95 by
                    // subtracting 32; 'A' (65) becomes 33.
                    if (c < 32 || c > 127)
                    {
                        Error("EC128-1: Character '" + c + "' can not be encoded in code set B.");
                    }
                    values.Add(c - 32);
                }
            }

            // Each value after the start is weighted by its position, counting from 1, and the sum
            // is taken modulo 103. For "AB": 104 + 33×1 + 34×2 = 205, and 205 % 103 = 102. For
            // empty input only the start counts: 104 % 103 = 1.
            int checksum = values[0];
            for (int i = 1; i < values.Count; i++)
            {
                checksum += values[i] * i;
            }
            values.Add(checksum % 103);
            values.Add(Stop);

            StringBuilder stripes = new StringBuilder();
            foreach (int value in values)
            {
                string pattern = Patterns[value];
                for (int i = 0; i < pattern.Length; i++)
                {
                    // Even positions of a pattern are bars and odd ones are spaces, each repeated
                    // as often as its digit says, so widths 2, 1, 3 append "110111".
                    stripes.Append(i % 2 == 0 ? '1' : '0', pattern[i] - '0');
                }
            }
            _encodedValue = stripes.ToString();
            return _encodedValue;
        }
    }
}
