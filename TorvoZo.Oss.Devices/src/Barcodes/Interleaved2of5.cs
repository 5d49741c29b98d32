// Interleaved 2 of 5 encoder the barcode generators call but the first commit does not hold;
// written from its callers and the symbology (narrow 1 module, wide 3 modules).
using System.Text;

namespace TorvoZo.Oss.Devices.Barcodes
{
    /// <summary>
    /// Encodes an even number of digits as Interleaved 2 of 5 stripes: "1" dark, "0" light.
    /// </summary>
    public class Interleaved2of5 : BarcodeCommon, IBarcode
    {
        private static readonly string[] Digits =
        {
            "NNWWN", "WNNNW", "NWNNW", "WWNNN", "NNWNW", "WNWNN", "NWWNN", "NNNWW", "WNNWN", "NWNWN"
        };

        private string _encodedValue = string.Empty;

        public Interleaved2of5(string input)
        {
            _rawData = input;
        }

        public string Encoded_Value
        {
            get { return _encodedValue; }
        }

        public string Encode()
        {
            if (RawData.Length % 2 != 0)
            {
                Error("EI25-1: Data length invalid.");
            }
            if (!CheckNumericOnly(RawData))
            {
                Error("EI25-2: Numeric Data Only");
            }

            StringBuilder stripes = new StringBuilder("1010");
            for (int i = 0; i < RawData.Length; i += 2)
            {
                string bars = Digits[RawData[i] - '0'];
                string spaces = Digits[RawData[i + 1] - '0'];
                for (int k = 0; k < 5; k++)
                {
                    stripes.Append('1', bars[k] == 'W' ? 3 : 1);
                    stripes.Append('0', spaces[k] == 'W' ? 3 : 1);
                }
            }
            stripes.Append("11101");
            _encodedValue = stripes.ToString();
            return _encodedValue;
        }
    }
}
