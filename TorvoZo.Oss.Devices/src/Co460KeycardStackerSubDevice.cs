/*
 * Holds a Co460 device as a sub-device; its only public constructor requires that device.
 */
namespace TorvoZo.Oss.Devices
{
  public class Co460KeycardStackerSubDevice : ICo460SubDevice
  {
    private Co460 _co460 = null;

    private Co460KeycardStackerSubDevice()
    {
      // hide default constructor
    }

    public Co460KeycardStackerSubDevice(Co460 co460, object synchronizer)
    {
      _co460 = co460;
    }
  }
}
