/*
 * Sample code that creates a new data carrier and passes it to
 * DataCarrierModifier.DeleteAllLayers.
 */
using TorvoZo.CP.KeyProducts;

namespace TorvoZo.Oss.DataCarriers {
	class DataCarriers_DataCarrierModifierCodeSamples {
		static void SampleCode() {
			DataCarrier dataCarrier = new DataCarrier();
			DataCarrierModifier.DeleteAllLayers(dataCarrier);
		}
	}
}
