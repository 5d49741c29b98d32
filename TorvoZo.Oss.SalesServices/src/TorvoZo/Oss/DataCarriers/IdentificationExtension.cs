/*
 * Treats an identification as RFID when it is a DataCarrierDescriptor or RfidTicketIdentification,
 * subclasses included. Null and any other type give false.
 */
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.DataCarriers;

public static class IdentificationExtension
{
	public static bool IsRfidIdentification(this Identification identification)
	{
		if (identification is DataCarrierDescriptor)
		{
			return true;
		}
		if (identification is RfidTicketIdentification)
		{
			return true;
		}
		return false;
	}
}
