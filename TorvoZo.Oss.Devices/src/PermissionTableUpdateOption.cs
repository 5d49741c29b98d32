using System;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Value 2 is both Update and UpdateUnconditional, so ToString may print either name; only Clear
  /// is meant to combine with the other values.
  /// </summary>
  [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
  [Flags]
  public enum PermissionTableUpdateOption
  {
    /// <summary>
    /// Do not change the permission table.
    /// </summary>
    NoChange = 0,

    /// <summary>
    /// Update the permission table. This value is not allowed to be combined with
    /// others. Use this mode for updating a previously configured permission table.
    /// </summary>
    Update = 2,

    /// <summary>
    /// Same as 'Update'.
    /// </summary>
    [Obsolete("use value 'Update' instead!")]
    UpdateStandard = 1,

    /// <summary>
    /// Same as 'Update'.
    /// </summary>
    [Obsolete("use value 'Update' instead!")]
    UpdateUnconditional = 2,

    /// <summary>
    /// Let the reader clear the permission table before any other action takes place.
    /// </summary>
    Clear = 4,
  }
}
