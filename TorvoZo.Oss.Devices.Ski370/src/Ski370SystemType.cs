/*
 * The system types are distinct single-bit values, 0x20 and 0x40.
 */
namespace TorvoZo.Oss.Devices
{
    public enum Ski370SystemType
	{
        SummitLogic = 0x20,
        FreemotionLogic = 0x40
    }
}
