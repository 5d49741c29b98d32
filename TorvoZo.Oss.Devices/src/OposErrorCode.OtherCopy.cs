/*
 * Error codes from 128 in implicit runs, matching the key detector values up to 168.
 */
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Silenced because no member is 0, so default(OposErrorCode) is unnamed.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue")]
  public enum OposErrorCode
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
    ReadError = 141,
    InvalidParam,
    InvalidSetupParam,
    InvalidSetupValue,
    AccessDenied,
    FlashMemoryError,
    InvalidLayerNumber,
    /// <summary>
    /// Set to 94, out of the ascending order; counting restarts at 150 with the next member.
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
    /// <summary>
    /// Reader and printing codes follow at 190 and at 192 to 195.
    /// </summary>
    InvalidReaderUnit = 190,
    InvalidPrintingCommand = 192,
    InvalidPrintingParam,
    PrintingModuleError,
    NoTicketInserted,
    /// <summary>
    /// A second success code, 224, for printing; the printing errors run from 225 to 229.
    /// </summary>
    PrintingNoError = 224,
    PrintingError,
    ThermoHeadOverheated,
    WrongLcaVersion,
    ThermoHeadWarmingUp,
    PrintingNoTicketInserted
  }
}
