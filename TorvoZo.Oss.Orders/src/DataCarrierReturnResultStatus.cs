namespace TorvoZo.Oss.Orders
{
    /// <summary>
    /// Defines the results for the check if a data carrier is allowed to be returned
    /// </summary>
    public enum DataCarrierReturnResultStatus
    {
        /// <summary>
        /// Yes is the default value 0, so an uninitialized result reads as allowed.
        /// </summary>
        Yes,
        No,
        AskUser,
        ConnectionError
    }


}
