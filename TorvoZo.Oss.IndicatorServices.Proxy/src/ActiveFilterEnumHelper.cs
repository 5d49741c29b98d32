namespace TorvoZo.Oss.IndicatorServices.Proxy {
    using System;

    /// <summary>
    /// helper for active enum conversion
    /// </summary>
    internal sealed class ActiveFilterEnumHelper {
        /// <summary>
        /// converts an active filter to an service active enum
        /// </summary>
        /// <param name="filter">active filter</param>
        /// <returns>see <see cref="ActiveEnum"/></returns>
        internal static ActiveEnum Convert(TorvoZo.Oss.Common.ActiveFilter filter) {
            ActiveEnum activeEnum = ActiveEnum.All;

                        switch(filter) {
                case TorvoZo.Oss.Common.ActiveFilter.All:
                    activeEnum = ActiveEnum.All;
                    break;
                case TorvoZo.Oss.Common.ActiveFilter.Active:
                    activeEnum = ActiveEnum.Active;
                    break;
                case TorvoZo.Oss.Common.ActiveFilter.Inactive:
                    activeEnum = ActiveEnum.Inactive;
                    break;
                default:
                    // Any value without a case here, including an undefined cast or a member added
                    // to ActiveFilter later, throws.
                    throw new ArgumentOutOfRangeException("filter");
            }
            return activeEnum;
        }
    }
}
