namespace TorvoZo.Oss.Common.Apm
{
  /// <summary>
  /// APM types.
  /// </summary>
  /// <remarks>
  /// <para>Do not change!</para>
  /// <para>Used in the database.</para>
  /// </remarks>
  [System.Serializable]
  public enum ApmType
  {
    /// <summary>
    /// EasyCash
    /// </summary>
    EasyCash = 0,
    /// <summary>
    /// PowerCash.
    /// </summary>
    PowerCash = 1,
    /// <summary>
    /// CreditCash
    /// </summary>
    CreditCash = 2,
    /// <summary>
    /// EasyTICKET Wall Mount.
    /// </summary>
    EasyTicketWallmount = 3,
    /// <summary>
    /// ReloadPoint.
    /// </summary>
    EasyTicketReload = 4,
    /// <summary>
    /// SmartCash.
    /// </summary>
    SmartCash = 5,
    /// <summary>
    /// SlimCash.
    /// </summary>
    SlimCash = 6,
    /// <summary>
    /// Lite Cash.
    /// </summary>
    LiteCash = 7,
  }
}
