namespace TorvoZo.Oss.Common
{
  /// <summary>
  /// Contact type.
  /// </summary>
  /// <remarks>
  /// <para>Do not change!</para>
  /// <para>Used in the database.</para>
  /// </remarks>
  [System.Serializable]
  public enum ContactType
  {
    /// <summary>
    /// Business to customer
    /// </summary>
    B2C = 0,

    /// <summary>
    /// Business to business
    /// </summary>
    B2B = 1,

    /// <summary>
    /// Group: used to create groups, e.g. mailing groups.
    /// </summary>
    Group = 2,

    /// <summary>
    /// Individual: another name of B2C (a single person).
    /// </summary>
    Individual = B2C,
  }
}
