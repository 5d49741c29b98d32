namespace TorvoZo.Oss.SalesServices
{
    using System;

    #region [Documentation]
    /// <summary>
    /// Gründe für einen Off-Line Status
    /// </summary>
    #endregion
    [Serializable()]
    public enum OfflineErrorReason
    {
        #region [Enumeration values]
        /// <summary>
        /// Die Telecash ist aktuell offline.
        /// </summary>
        ServerOffline,

        /// <summary>
        /// Die Telecash ist aktuell beschäftigt.
        /// </summary>
        ServerBusy,

        /// <summary>
        /// Ein interner Fehler ist aufgetreten.
        /// </summary>
        TechnicalServerError,
        #endregion
    }
}
