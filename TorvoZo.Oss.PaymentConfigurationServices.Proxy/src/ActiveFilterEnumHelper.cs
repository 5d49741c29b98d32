namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy
{
    using System;

    using TorvoZo.Oss.Common;

    /// <summary>
    /// Helper class for converting between ActiveFilter in common and ActiveFilter in 
    /// service contracts
    /// </summary>
    internal sealed class ActiveFilterEnumHelper
    {
        #region Proxy wrap Methods
        /// <summary>
        /// Converts a common active filter to the service's active filter.
        /// </summary>
        internal static ActiveFilterEnum Convert(Common.ActiveFilter filter)
        {
            ActiveFilterEnum convertedFilter = ActiveFilterEnum.All;
            switch (filter)
            {
                case Common.ActiveFilter.Active:
                {
                    convertedFilter = ActiveFilterEnum.Active;
                    break;

                }
                case Common.ActiveFilter.Inactive:
                {
                    convertedFilter = ActiveFilterEnum.Inactive;
                    break;
                }
                case Common.ActiveFilter.All:
                {
                    convertedFilter = ActiveFilterEnum.All;
                    break;
                }
                default:
                    {
                        // Any common filter value without a case here throws, so new members must
                        // be added explicitly.
                        throw new ArgumentOutOfRangeException(nameof(filter));
                    }
            }
            return convertedFilter;
        }
        #endregion
    }
}
