/*
 * Reports a thermo head's warm-up state as an int and switches warm-up on or off.
 */
namespace TorvoZo.Oss.Devices
{
  public interface IThermoHead
  {
    int WarmUpState
    {
      get;
    }

    bool IsWarmUpEnabled();

    void SetWarmUpEnabled(bool enable);
  }
}
