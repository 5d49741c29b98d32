namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Numeric values are the codes the device reports, so each member must keep its exact value.
    /// Most codes rise from 0x80, but ReadLayerAccessDenied is 0x5E and sits out of order, and
    /// 0x8C, 0xA7 and the gaps up to 0xBE and 0xC4 to 0xDF have no member. A cast from an unlisted
    /// code still yields an enum value with no name, so callers must not assume Enum.IsDefined
    /// holds. Success has two separate values: NoError (0x80) for coding commands and
    /// PrintingNoError (0xE0) for printing, so a check against only one of them treats a successful
    /// result from the other group as an error. No member is zero, so a default(OposErrorCode) is
    /// neither success nor any listed error. Some pairs share a meaning under different values,
    /// such as InvalidLayerNumber and InvalidLayerNumber2 or the two DeleteLayerAccessDenied
    /// members, and NoTicketInserted and PrintingNoTicketInserted, so matching one name misses the
    /// other.
    /// </summary>
    public enum OposErrorCode
    {
        /// <summary>
        /// 0x0080
        /// Operation was successful.
        /// </summary>
        NoError = 0x0080,

        /// <summary>
        /// 0x0081
        /// Write error.
        /// </summary>
        WriteError = 0x0081,

        /// <summary>
        /// 0x0082
        /// Invalid application number in read or write command.
        /// </summary>
        InvalidApplicationNumber = 0x0082,

        /// <summary>
        /// 0x0083
        /// Invalid company number in read or write command.
        /// </summary>
        InvalidCompanyNumber = 0x0083,

        /// <summary>
        /// 0x0084
        /// Timeout while Reading or Writing.
        /// </summary>
        ReadWriteTimeout = 0x0084,

        /// <summary>
        /// 0x0085
        /// OSS 302 out of memory.
        /// </summary>
        OutOfMemory = 0x0085,

        /// <summary>
        /// 0x0086
        /// </summary>
        InvalidWriteData = 0x0086,

        /// <summary>
        /// 0x0087
        /// </summary>
        InvalidLayer = 0x0087,

        /// <summary>
        /// 0x0088
        /// Timeout while Reading or Deleting.
        /// </summary>
        ReadDeleteTimeout = 0x0088,

        /// <summary>
        /// 0x0089
        /// Customer password wrong.
        /// </summary>
        InvalidPassword = 0x0089,

        /// <summary>
        /// 0x008A
        /// Order of Read-Write-Delete commands invalid.
        /// </summary>
        InvalidCommand2 = 0x008a,

        /// <summary>
        /// 0x008B
        /// Flash configuration is not possible.
        /// </summary>
        SaveConfigurationError = 0x008b,

        /// <summary>
        /// 0x008D
        /// Read error.
        /// </summary>
        ReadError = 0x008d,

        /// <summary>
        /// 0x008E
        /// Something is wrong with the parameters.
        /// </summary>
        InvalidParam = 0x008e,

        /// <summary>
        /// 0x008F
        /// Not all Setup Parameters given.
        /// </summary>
        InvalidSetupParam = 0x008f,

        /// <summary>
        /// 0x0090
        /// Value of one setup parameter out of range.
        /// </summary>
        InvalidSetupValue = 0x0090,

        /// <summary>
        /// 0x0091
        /// EEWC Unlock brings no success;.
        /// </summary>
        AccessDenied = 0x0091,

        /// <summary>
        /// 0x0092
        /// Flash memory error. Command can not be executed.
        /// </summary>
        FlashMemoryError = 0x0092,

        /// <summary>
        /// 0x0093
        /// Wrong layer number.
        /// </summary>
        InvalidLayerNumber = 0x0093,

        /// <summary>
        /// 0x005E
        /// No permission to read destination layer.
        /// </summary>
        ReadLayerAccessDenied = 0x005e,

        /// <summary>
        /// 0x0096
        /// Bus error of the Module.
        /// </summary>
        CodingModuleError = 0x0096,

        /// <summary>
        /// 0x0097
        /// Timeout while Initialising the codingmodule.
        /// </summary>
        CodingModuleError2 = 0x0097,

        /// <summary>
        /// 0x0098
        /// SPI Bus error of the Module.
        /// </summary>
        CodingModuleError3 = 0x0098,

        /// <summary>
        /// 0x0099
        /// Invalid Date.
        /// </summary>
        InvalidDate = 0x0099,

        /// <summary>
        /// 0x009A
        /// Invalid layer number.
        /// </summary>
        InvalidLayerNumber2 = 0x009a,

        /// <summary>
        /// 0x009B
        /// Layer data expected.
        /// </summary>
        LayerDataExpected = 0x009b,

        /// <summary>
        /// 0x009C
        /// Layer data invalid.
        /// </summary>
        InvalidLayerData = 0x009c,

        /// <summary>
        /// 0x009D
        /// Error while writing the layer.
        /// </summary>
        LayerWriteError = 0x009d,

        /// <summary>
        /// 0x009E
        /// Invalid command.
        /// </summary>
        InvalidCommand = 0x009e,

        /// <summary>
        /// 0x009F
        /// No permission to write the layer.
        /// </summary>
        WriteLayerAccessDenied = 0x009f,

        /// <summary>
        /// 0x00A0
        /// Layer could no be created.
        /// </summary>
        DirectoryCreateLayerError = 0x00a0,

        /// <summary>
        /// 0x00A1
        /// Access denied while deleting;.
        /// </summary>
        DeleteLayerAccessDenied = 0x00a1,

        /// <summary>
        /// 0x00A2
        /// Access denied while deleting;.
        /// </summary>
        DeleteLayerAccessDenied2 = 0x00a2,

        /// <summary>
        /// 0x00A3
        /// Layer could not be deleted.
        /// </summary>
        DirectoryDeleteLayerError = 0x00a3,

        /// <summary>
        /// 0x00A4
        /// Invalid LV string.
        /// </summary>
        InvalidLayerData2 = 0x00a4,

        /// <summary>
        /// 0x00A5
        /// Invalid time.
        /// </summary>
        InvalidTimeInWCommand = 0x00a5,

        /// <summary>
        /// 0x00A6
        /// Invalid date.
        /// </summary>
        InvalidDateInWCommand = 0x00a6,

        /// <summary>
        /// 0x00A8
        /// Layer already exists.
        /// </summary>
        LayerAlreadyExists = 0x00a8,

        /// <summary>
        /// 0x00BE
        /// The reader number is not valid.
        /// </summary>
        InvalidReaderUnit = 0xbe,

        /// <summary>
        /// 0x00C0
        /// Printing command unknown.
        /// </summary>
        InvalidPrintingCommand = 0xc0,

        /// <summary>
        /// 0x00C1
        /// Parameter invalid.
        /// </summary>
        InvalidPrintingParam = 0xc1,

        /// <summary>
        /// 0x00C2
        /// Bus error of the module.
        /// </summary>
        PrintingModuleError = 0xc2,

        /// <summary>
        /// 0x00C3
        /// Ticket has been taken from the printer.
        /// </summary>
        NoTicketInserted = 0xc3,

        /// <summary>
        /// 0x00E0
        /// -, no error associated with translator.
        /// </summary>
        PrintingNoError = 0xe0,

        /// <summary>
        /// 0x00E1
        /// unspecified error, see printer status.
        /// </summary>
        PrintingError = 0xe1,

        /// <summary>
        /// 0x00E2
        /// Aborted, temperature of thermo head too high.
        /// </summary>
        ThermoHeadOverheated = 0xe2,

        /// <summary>
        /// 0x00E3
        /// Wrong LCA version.
        /// </summary>
        WrongLcaVersion = 0xe3,

        /// <summary>
        /// 0x00E4
        /// Warm up in progress.
        /// </summary>
        ThermoHeadWarmingUp = 0xe4,

        /// <summary>
        /// 0x00E5
        /// No ticket in the printer, print was aborted.
        /// </summary>
        PrintingNoTicketInserted = 0xe5,

        /// <summary>
        /// Timeout (as ReadWriteTimeout).
        /// </summary>
        Timeout = ReadWriteTimeout,
    }
}
