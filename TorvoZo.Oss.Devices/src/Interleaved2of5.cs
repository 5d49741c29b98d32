// Interleaved 2 of 5 encoder of the older barcode generator (BarcodeGenerator.cs), which the first
// commit calls but does not hold: the encoding of Barcodes/Interleaved2of5.cs on this generator's
// BarcodeCommon.
namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Encodes an even number of digits as Interleaved 2 of 5 stripes: "1" dark, "0" light.
    /// </summary>
    public class Interleaved2of5 : BarcodeCommon
    {
        public Interleaved2of5(string input)
        {
            _rawData = input;
        }

        public string Encode()
        {
            Barcodes.Interleaved2of5 encoder = new Barcodes.Interleaved2of5(RawData);
            try
            {
                return encoder.Encode();
            }
            finally
            {
                Errors.AddRange(encoder.Errors);
            }
        }
    }
}
