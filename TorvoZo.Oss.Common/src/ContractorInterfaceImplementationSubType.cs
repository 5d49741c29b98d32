/*
 * Lists contractor interface implementation subtypes, from Ski through Other.
 */
namespace TorvoZo.Oss.Common
{
	public enum ContractorInterfaceImplementationSubType
	{
		Ski,
		Parking,
		ParkingWithMavid,
        Vinaya,
        Handshake,
        Other
	}
}
