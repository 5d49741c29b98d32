namespace TorvoZo.Oss.ContactServices.Proxy {
    using TorvoZo.Oss.Common.Identifications;
    
    
    /// <summary>
    /// helper class to map between OSS and service barcode symbologies, member by member name
    /// </summary>
    internal sealed class BarcodeSymbologyHelper {
        
        internal static BarcodeSymbologyEnum Convert(BarcodeSymbology symbology) {
            BarcodeSymbologyEnum result;
            return System.Enum.TryParse(symbology.ToString(), out result) ? result : BarcodeSymbologyEnum.Other;
        }
        
        internal static BarcodeSymbology Convert(BarcodeSymbologyEnum symbology) {
            BarcodeSymbology result;
            return System.Enum.TryParse(symbology.ToString(), out result) ? result : BarcodeSymbology.Unknown;
        }
    }
}
