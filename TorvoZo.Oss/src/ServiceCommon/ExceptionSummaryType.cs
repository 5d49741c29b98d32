namespace TorvoZo.Oss.ServiceCommon
{
  /// <summary>
  /// Type of exception summaries.
  /// </summary>
  public enum ExceptionSummaryType
  {
    /// <summary>
    /// Standard exception.
    /// </summary>
    StandardException = 0,
    /// <summary>
    /// Exception occurred during offline mode.
    /// </summary>
    OfflineException = 1,
    LogicHard = 2,
  }
}
