/*
 * Device error codes starting at 128, mostly assigned implicitly in runs, with gaps and explicit
 * restarts.
 */
namespace TorvoZo.Oss.Devices
{
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// CA1008 is silenced because no member is 0, so default(KeyDetectorDuoErrorCode) names no code.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue")]
  public enum KeyDetectorDuoErrorCode
  {
    NoError = 0x80, // 128
    WriteError,
    InvalidApplicationNumber,
    InvalidCompanyNumber,
    ReadWriteTimeout,
    OutOfMemory,
    InvalidWriteData,
    InvalidLayer,
    ReadDeleteTimeout,
    InvalidPassword,
    InvalidCommand2,
    SaveConfigurationError,
    /// <summary>
    /// The explicit 141 skips 140; the run then continues to InvalidLayerNumber at 147.
    /// </summary>
    ReadError = 141,
    InvalidParam,
    InvalidSetupParam,
    InvalidSetupValue,
    AccessDenied,
    FlashMemoryError,
    InvalidLayerNumber,
    /// <summary>
    /// Set to 94, below NoError; the next member restarts counting at 150.
    /// </summary>
    ReadLayerAccessDenied = 94,
    CodingModuleError = 150,
    CodingModuleError2,
    CodingModuleError3,
    InvalidDate,
    InvalidLayerNumber2,
    LayerDataExpected,
    InvalidLayerData,
    LayerWriteError,
    InvalidCommand,
    WriteLayerAccessDenied,
    DirectoryCreateLayerError,
    DeleteLayerAccessDenied,
    DeleteLayerAccessDenied2,
    DirectoryDeleteLayerError,
    InvalidLayerData2,
    InvalidTimeInWCommand,
    InvalidDateInWCommand,
    LayerAlreadyExists = 168,
    PermissionTableDamaged = 172,
    DataVerificationError = 175,
    InvalidExpirationDate
  }
}
