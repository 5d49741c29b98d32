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
        /// Names differ between the two enums: ActiveOnly goes to Active and InactiveOnly to
        /// Inactive, so the mapping cannot rely on names.
        /// </summary>
        internal static ActiveFilterEnum Convert(Common.ActiveFilter filter)
        {
            ActiveFilterEnum convertedFilter = ActiveFilterEnum.All;
            switch (filter)
            {
                case Common.ActiveFilter.ActiveOnly:
                {
                    convertedFilter = ActiveFilterEnum.Active;
                    break;

                }
                case Common.ActiveFilter.InactiveOnly:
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
