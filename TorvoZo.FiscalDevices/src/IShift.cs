namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// Optional interface for devices that keep shift reports.
    /// </summary>
    public interface IShift
    {
        /// <summary>
        /// Opens a Shift Report on the fiscal device.
        /// </summary>
        Result OpenShift(Cashier cashier);

        /// <summary>
        /// Closes the previously opened Shift Report on the fiscal device.
        /// </summary>
        Result CloseShift();
    }
}
