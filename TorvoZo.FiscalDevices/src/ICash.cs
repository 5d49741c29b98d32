namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// Optional device interface for moving cash in and out of the device.
    /// </summary>
    public interface ICash
    {
        /// <summary>
        /// Performs a cash-in to the fiscal device.
        /// </summary>
        Result CashIn(Cash cash);

        /// <summary>
        /// Performs a cash-out from the fiscal device.
        /// </summary>
        Result CashOut(Cash cash);
    }
}
