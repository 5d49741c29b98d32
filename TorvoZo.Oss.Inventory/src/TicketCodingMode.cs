/*
 * Seven ticket encoding options; EncodeAlways is zero and thus the default.
 */
namespace TorvoZo.Oss.Inventory
{
	public enum TicketCodingMode
    {
		EncodeAlways,
		EncodeFirst,
		NoEncoding,
		ClientOnly,
		ConfigMeOrLayer,
		LayerOrDataBase,
		TicketNumberFromSspDatabase,
	}
}
