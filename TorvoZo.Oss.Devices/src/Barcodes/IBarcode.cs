using System.Collections.Generic;

namespace TorvoZo.Oss.Devices.Barcodes
{
    /// <summary>
    /// Defines the raw barcode data as communicated by the decoder.
    /// </summary>
    /// <remarks>
    /// Though the contents are unstructured, a contract is still required towards the server --
    /// a minimal contract may declare data to be fully ASCII encoded, for example, or declare it 
    /// as forbidden to use certains chars or char combinations such as '\0'.
    /// </remarks>
    public interface IBarcode
    {
        /// <summary>
        /// Nothing here states that any of these may be null or that Errors is empty on success;
        /// since a List is returned, callers can change it.
        /// </summary>
        string Encoded_Value { get; }
        string RawData { get; }
        List<string> Errors { get;}
    }
}
