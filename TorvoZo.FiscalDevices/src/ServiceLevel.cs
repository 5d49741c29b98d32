namespace TorvoZo.FiscalDevices
{
    public enum ServiceLevel
    {
        /// <summary>
        /// Members are implicitly numbered. Add new levels only at the end.
        /// </summary>
        None = 0,
        Cashier,
        Administrator,
        Technician,
    }
}
