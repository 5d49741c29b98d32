namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Defines possible reasons that may cause a ban of a media device.
    /// </summary>
    public enum BlockingReason
    {
        /// <summary>
        /// A cancelling action caused a ban.
        /// </summary>
        Cancelation,
        /// <summary>
        /// A refund caused a ban.
        /// </summary>
        Refund,
        /// <summary>
        /// A usage of a copied media resulted in a ban.
        /// </summary>
        Copy,
        /// <summary>
        /// An issuing of a new media prevented the usage of this device.
        /// </summary>
        NewCard,
        /// <summary>
        /// A user is the reason for a banned device
        /// </summary>
        User
    }

}
