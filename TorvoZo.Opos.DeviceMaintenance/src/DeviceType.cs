/*
 * Lists the kinds of device this maintenance code tells apart.
 */
namespace TorvoZo.Opos.DeviceMaintenance
{
    public enum DeviceType
    {
        Undefined = 0,
        /// <summary>
        /// Numbered implicitly from 1 upward, so inserting a member renumbers every later one.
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
        SD705,
        SD805,
        SD905,
    }
}
