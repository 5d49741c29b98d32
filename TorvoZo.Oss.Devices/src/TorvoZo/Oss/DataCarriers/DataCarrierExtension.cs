using System.Collections.Generic;
using System.Linq;
using System.Text;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DataCarriers
{
    /// <summary>
    /// This class provides extension methods for the data carrier class and its layers
    /// </summary>
    static class DataCarrierExtension
    {
        /// <summary>
        /// This method removes the orientation barcode from the datacarrier instance.
        /// </summary>
        /// <param name="dataCarrier">datacarrier instance, which is modified.</param>
        internal static void RemoveRfidOrientationBarcode(this DataCarrier dataCarrier)
        {
            // Every matching layer is removed, so duplicate orientation barcodes are all cleared.
            var dataCarrierLayers = dataCarrier.RetrieveLayers<BarcodeLayer>();

            // Only a Code128 layer whose read content equals the orientation content counts; other
            // barcodes stay in place.
            foreach (BarcodeLayer barcodeLayer in dataCarrierLayers.Where(
                l => l.BarcodeSymbology == global::TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Code_128 && l.ReadData == Constants.OrientationBarcodeContent))
            {
                dataCarrier.Remove(barcodeLayer);
            }
        }

        /// <summary>
        /// This method retrieves the barcode layer which is used to distinguish RFID cards in orientation X+. This method may
        /// create a new barcode layer, if no such layer is in the datacarrier instance yet.
        /// </summary>
        /// <param name="dataCarrier">datacarrier instance, which is possibly modified.</param>
        /// <returns>the barcode layer for the orientation X+</returns>
        internal static BarcodeLayer RetrieveRfidOrientationBarcode(this DataCarrier dataCarrier)
        {
            BarcodeLayer result = null;

            // Null is returned unless the carrier reads RFID with barcode orientation and bit 0x08
            // of the card information is set.
            if (dataCarrier.ReadPosition == DataCarrierReadWritePosition.InternalAntenna)
            {
                if (dataCarrier.CardFlags != null && ((int)dataCarrier.CardFlags.CardInformation & 0x08) > 0)
                {
                    BarcodeLayer oriLayer = dataCarrier.RetrieveLayers<BarcodeLayer>().Where(
                        l => l.BarcodeSymbology == TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Code_128 && l.ReadData == Constants.OrientationBarcodeContent).FirstOrDefault();
                
                    // A layer is added only when none exists yet, so repeated calls do not stack
                    // duplicate barcodes.
                    if (oriLayer == null)
                    {
                        oriLayer = new BarcodeLayer();
                        oriLayer.LayerAction = LayerAction.Create;

                        oriLayer.ReadDirection = global::TorvoZo.Oss.DataCarriers.BarcodeDirection.LeftToRight;
                        oriLayer.ReadSide = global::TorvoZo.Oss.DataCarriers.TicketSide.Back;
                        oriLayer.BarcodeSymbology = TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Code_128;
                        // The payload is the ASCII bytes of the constant, which is the same text
                        // that the match on ReadData compares against.
                        oriLayer.Data = Encoding.ASCII.GetBytes(Constants.OrientationBarcodeContent);

                        dataCarrier.Add(oriLayer);
                    }

                    result = oriLayer;
                }
            }
            return result;
        }

        /// <summary>
        /// Whether a layer of one of the given types has an action other than 'Read' or
        /// 'Unspecified', i.e. something of these kinds is to be written.
        /// </summary>
        internal static bool HasPendingLayerUpdates(this DataCarrier dataCarrier, params System.Type[] layerTypes)
        {
            foreach (System.Type layerType in layerTypes)
            {
                foreach (Layer layer in dataCarrier.RetrieveLayers(layerType, LayerAction.Create)
                    .Concat(dataCarrier.RetrieveLayers(layerType, LayerAction.Update))
                    .Concat(dataCarrier.RetrieveLayers(layerType, LayerAction.Delete))
                    .Concat(dataCarrier.RetrieveLayers(layerType, LayerAction.ConditionalCreate)))
                {
                    return true;
                }
            }
            return false;
        }

        private static class Constants
        {
            internal const TorvoZo.Oss.Common.Identifications.BarcodeSymbology OrientationBarcodeSymbology = global::TorvoZo.Oss.Common.Identifications.BarcodeSymbology.Code_128;
            internal const string OrientationBarcodeContent = "8191";
        }
    }
}
