namespace TorvoZo.Oss.Common
{
  /// <summary>
  /// Kinds of ASPI implementations. Not every combination of basic type and ASPI version exists.
  /// </summary>
  public enum ContractorInterfaceImplementationType
  {
    /// <summary>
    /// Indicates no existing system.
    /// </summary>
    NoSystem,

    /// <summary>
    /// Classic 6.00, most often in combination with OfflineMode2.
    /// </summary>
    Classic_6,

    /// <summary>
    /// Classic 7.00.
    /// </summary>
    Classic_7,

    /// <summary>
    /// Classic 8.00.
    /// </summary>
    Classic_8,

    /// <summary>
    /// Classic 9.00.
    /// </summary>
    Classic_9,

    /// <summary>
    /// Classic 9.10.
    /// </summary>
    Classic_9_1,

    /// <summary>
    /// Classic 10.00.
    /// </summary>
    Classic_10,


    /// <summary>
    /// ASPI 7.00.
    /// </summary>
    ASPI_7,

    /// <summary>
    /// ASPI 8.00.
    /// </summary>
    ASPI_8,

    /// <summary>
    /// ASPI 9.00.
    /// </summary>
    ASPI_9,

    /// <summary>
    /// ASPI 10.00.
    /// </summary>
    ASPI_10,

    /// <summary>
    /// Kind of ASPI implementation not contained in this list.
    /// </summary>
    Other
  }
}
