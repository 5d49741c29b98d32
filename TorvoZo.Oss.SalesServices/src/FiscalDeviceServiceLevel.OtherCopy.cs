/*
 * Access levels for a fiscal device, from None (0) up to Technician (3).
 */
namespace TorvoZo.Oss.SalesServices
{
	public enum FiscalDeviceServiceLevel
	{
		None = 0,
		Cashier = 1,
		Administrator = 2,
		Technician = 3
	}
}
