namespace TorvoZo.Oss.Common.Apm
{
  /// <summary>
  /// VM color usages.
  /// </summary>
  public enum VmColorUsage
  {
    /// <summary>
    /// Background color of one touch VMs.
    /// </summary>
    OneTouchBackground,
    /// <summary>
    /// Background color of multi step VMs.
    /// </summary>
    MultiStepBackground,
    /// <summary>
    /// Foreground/text color of multi step VMs.
    /// </summary>
    MultiStepText,
    /// <summary>
    /// Both background and text.
    /// </summary>
    Both
  }
}
