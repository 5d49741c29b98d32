using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    /// <summary>
    /// Provides the coin sizes for the ApmVendingProfile.
    /// </summary>
    [Serializable]
    public enum CoinSizeRestriction
    {
        /// <summary>
        /// The lower bound is always 150mm; only the upper bound differs between the options.
        /// </summary>
        Size_150mm_to_240mm,
        Size_150mm_to_270mm,
        Size_150mm_to_300mm,
        Size_150mm_to_325mm
    }   
}
