/*
 * Lists the device kinds; Undefined is zero, the default for an unset value.
 */
namespace TorvoZo.Oss.Devices.Gui
{
    public enum DeviceType {
    Undefined = 0,
    /// <summary>
    /// Members after Undefined count up from 1, so inserting one renumbers all below it.
    /// </summary>
    Cox70Tx,
    CoderBasic,
    CoderLight,
    CoderUnlimited,
    KeyDetectorDuo,
    Cox70TDM,
    KeyDetectorGate,
    MobileReaderGate,
    WindowsPrinter,
    CoderSimulatorGui,
    SerialNumberInputGui,
    SD805,
    SD705,
  };
}
