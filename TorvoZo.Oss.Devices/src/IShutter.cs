/*
 * Declares a device shutter that callers open and close on demand.
 */
namespace TorvoZo.Oss.Devices
{
  public interface IShutter
  {
    void OpenShutter();

    void CloseShutter();
  }
}
