namespace TorvoZo.Oss.DataCarriers {
  using System.Diagnostics.CodeAnalysis;
  using System.Security.Permissions;
  using System.Xml.Schema;
  using System.Xml.Serialization;

  using TorvoZo.Oss.Common;

  /// <summary>
  /// defines the printing sides of a Tcket
  /// </summary>
  public enum TicketSide{
    /// <summary>
    /// ticket side is not specified
    /// </summary>
    Unknown,
    /// <summary>
    /// ticket front is meant
    /// </summary>
    Front,
    /// <summary>
    /// ticket back is meant
    /// </summary>
    Back
  }
}
