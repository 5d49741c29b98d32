namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    /// <summary>
    /// Different types how a device should handle the reload of cards.
    /// </summary>
    /// <remarks>We are not able to use flag yet.</remarks>
    public enum ApmReloadCardsType
    {
        /// <summary>
        /// Values are fixed and exclusive; the combined option is its own value (2), not a bitwise
        /// OR of 0 and 1.
        /// </summary>
        ReloadViaCoder = 0,
        ReloadViaRfidPoint = 1,
        ReloadViaCoderOrRfidPoint = 2,
    }   
}
