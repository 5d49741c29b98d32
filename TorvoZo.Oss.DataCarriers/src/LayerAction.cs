namespace TorvoZo.Oss.DataCarriers {
  using System.Diagnostics.CodeAnalysis;
  using System.Security.Permissions;
  using System.Xml.Schema;
  using System.Xml.Serialization;

  using TorvoZo.Oss.Common;

  /// <summary>
  /// defines all possible action to perform on a layer of a ticket
  /// </summary>
  public enum LayerAction{
    /// <summary>
    /// As the first member, Unspecified is the default value (0) of an unset LayerAction.
    /// </summary>
    Unspecified,
    Create,
    Read,
    Update,
    Delete,
    ConditionalCreate,
    Write,
    NoChange,
    ConditionalUpdate,
    Activate,
  }
}
