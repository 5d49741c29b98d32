/*
 * Magnetic option: Standard is 1, HICO is 2, and no member is 0.
 */
namespace TorvoZo.Oss.Devices
{
  public enum MagneticOption
  {
    Standard = 0x01,
    HICO = 0x02
  }
}
