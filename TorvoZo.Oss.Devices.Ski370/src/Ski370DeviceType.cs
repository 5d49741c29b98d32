/*
 * Lists the Ski370 device models by numeric code, with Any as zero.
 */
namespace TorvoZo.Oss.Devices
{
	public enum Ski370DeviceType
	{
		Any = 0,
		COx70TX = 5,
		CO460 = 6
	}
}
