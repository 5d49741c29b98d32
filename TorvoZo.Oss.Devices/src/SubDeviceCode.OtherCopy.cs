/*
 * Sub-device codes counting from 0: Coder, Printer, KeyDetector.
 */
namespace TorvoZo.Oss.Devices
{
  public enum SubDeviceCode
  {
    Coder,
    Printer,
    KeyDetector
  }
}
