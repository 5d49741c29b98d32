namespace TorvoZo.Oss.Common
{
  /// <summary>
  /// Common validity states
  /// </summary>
  public enum LifeCycleState
  {
    /// <summary>
    /// Is valid
    /// </summary>
    Valid = 0,

    /// <summary>
    /// Has expired
    /// </summary>
    Expired = 1,

    /// <summary>
    /// No longer valid
    /// </summary>
    Blocked = 2,

    /// <summary>
    /// Has been deleted
    /// </summary>
    Deleted = 3
  }
}
