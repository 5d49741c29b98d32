/*
 * Builds a converter between OposErrorCode values and display texts by registering each enum
 * member with a text read from the Resources strings on the LocalizedEnumConverter base. All the
 * work happens in the constructor, which fills the base item list in a fixed sequence of
 * AddEnumItem calls. It does this only while the base Count is zero. The entries are grouped under
 * the existing comments: codes common to all devices, then reader codes, then printer codes.
 */
using TorvoZo.ApplicationBase.Properties;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;


namespace TorvoZo.ApplicationBase.TicketProcessingGui;


/// <summary>
/// Adds no members beyond the constructor. Every pair it registers is fixed in code, and each text
/// is whatever the matching Resources property returns when the constructor reads it.
/// </summary>
public class OposErrorCodeTypeConverter
    :
        LocalizedEnumConverter <OposErrorCode>
{
    /// <summary>
    /// Takes no arguments. Its only effect is registering enum-to-text pairs on the base class, so
    /// a converter is populated as soon as it is constructed.
    /// </summary>
    public OposErrorCodeTypeConverter ()
    {
        // Registration runs only while Count is zero. If the base list already holds entries when
        // this runs, none are added, which keeps a second run from registering every pair a second
        // time.
        if ( Count == 0 )
        {
            // Errors and exceptions common to all devices:
            AddEnumItem ( OposErrorCode        .NoError,             Resources.OposErrorCodeNoError );
            // Each call pairs one enum member with one resource text, and the calls add items in
            // the order written. An OposErrorCode member with no line in this block is never
            // registered, so it gets no text from this converter.
            AddEnumItem ( OposErrorCode        .WriteError,          Resources.OposErrorCodeWriteError );
            AddEnumItem ( OposErrorCode        .InvalidApplicationNumber,    Resources.OposErrorCodeInvalidApplicationNr );
            AddEnumItem ( OposErrorCode        .InvalidCompanyNumber,   Resources.OposErrorCodeInvalidCompanyNr );
            AddEnumItem ( OposErrorCode        .ReadWriteTimeout,             Resources.OposErrorCodeReadWriteTimeout );
            AddEnumItem ( OposErrorCode        .OutOfMemory,         Resources.OposErrorCodeOutOfMemory );
            AddEnumItem ( OposErrorCode        .InvalidWriteData,    Resources.OposErrorCodeInvalidWriteData );
            AddEnumItem ( OposErrorCode        .InvalidLayer,      Resources.OposErrorCodeInvalidLayer );
            AddEnumItem ( OposErrorCode        .ReadDeleteTimeout,       Resources.OposErrorCodeReadDeleteTimeout );
            AddEnumItem ( OposErrorCode        .InvalidPassword,       Resources.OposErrorCodeInvalidPassword );
            AddEnumItem ( OposErrorCode        .InvalidCommand,      Resources.OposErrorCodeInvalidCommand );
            AddEnumItem ( OposErrorCode        .SaveConfigurationError,     Resources.OposErrorCodeSaveConfigurationError );
            AddEnumItem ( OposErrorCode        .ReadError,           Resources.OposErrorCodeReadError );
            AddEnumItem ( OposErrorCode        .InvalidParam,        Resources.OposErrorCodeInvalidParam );
            AddEnumItem ( OposErrorCode        .InvalidSetupParam,     Resources.OposErrorCodeInvalidSetupParam );
            AddEnumItem ( OposErrorCode        .InvalidSetupValue,Resources.OposErrorCodeInvalidSetupValue );
            AddEnumItem ( OposErrorCode        .AccessDenied,   Resources.OposErrorCodeAccessDenied );
            AddEnumItem ( OposErrorCode        .FlashMemoryError,    Resources.OposErrorCodeFlashMemoryError );
            AddEnumItem ( OposErrorCode        .InvalidLayerNumber,  Resources.OposErrorCodeInvalidLayerNumber );
            AddEnumItem ( OposErrorCode .ReadLayerAccessDenied,      Resources.OposErrorCodeReadLayerAccessDenied );
            AddEnumItem ( OposErrorCode   .CodingModuleError,        Resources.OposErrorCodeCodingModuleError );
            // Members with a numeric suffix, such as CodingModuleError2 and CodingModuleError3,
            // are separate enum members. Each needs its own call and its own resource entry, and
            // they do not share the text of the unsuffixed member.
            AddEnumItem ( OposErrorCode   .CodingModuleError2,       Resources.OposErrorCodeCodingModuleError2 );
            AddEnumItem ( OposErrorCode   .CodingModuleError3,       Resources.OposErrorCodeCodingModuleError3 );
            AddEnumItem ( OposErrorCode        .InvalidDate,         Resources.OposErrorCodeInvalidDate );
            AddEnumItem ( OposErrorCode        .InvalidLayerNumber2, Resources.OposErrorCodeInvalidLayerNumber2 );
            AddEnumItem ( OposErrorCode        .LayerDataExpected,   Resources.OposErrorCodeLayerDataExpected );
            AddEnumItem ( OposErrorCode        .InvalidLayerData,    Resources.OposErrorCodeInvalidLayerData );
            AddEnumItem ( OposErrorCode        .LayerWriteError,     Resources.OposErrorCodeLayerWriteError );
            AddEnumItem ( OposErrorCode        .InvalidCommand2,     Resources.OposErrorCodeInvalidCommand2 );
            AddEnumItem ( OposErrorCode        .WriteLayerAccessDenied, Resources.OposErrorCodeWriteLayerAccessDenied );
            AddEnumItem ( OposErrorCode        .DirectoryCreateLayerError, Resources.OposErrorCodeDirectoryCreateLayerError );
            AddEnumItem ( OposErrorCode        .DeleteLayerAccessDenied, Resources.OposErrorCodeDeleteLayerAccessDenied );
            AddEnumItem ( OposErrorCode        .DeleteLayerAccessDenied2, Resources.OposErrorCodeDeleteLayerAccessDenied2 );
            AddEnumItem ( OposErrorCode        .DirectoryDeleteLayerError, Resources.OposErrorCodeDirectoryDeleteLayerError);
            AddEnumItem ( OposErrorCode        .InvalidLayerData2,   Resources.OposErrorCodeInvalidLayerData2 );
            AddEnumItem ( OposErrorCode        .InvalidTimeInWCommand, Resources.OposErrorCodeInvalidTimeInWCommand );
            AddEnumItem ( OposErrorCode        .InvalidDateInWCommand, Resources.OposErrorCodeInvalidDateInWCommand );
            AddEnumItem ( OposErrorCode        .LayerAlreadyExists,  Resources.OposErrorCodeLayerAlreadyExists );

            // Errors and exceptions specific to reader devices:
                AddEnumItem ( OposErrorCode    .InvalidReaderUnit,   Resources.OposErrorCodeInvalidReaderUnit );

            // Errors and exceptions specific to printer devices:
            AddEnumItem ( OposErrorCode    .InvalidPrintingCommand, Resources.OposErrorCodeInvalidPrintingCommand );
            // The printer-specific items go into the same single list as the common and reader
            // items. The grouping exists only in the comments and order here, not in the data.
            AddEnumItem ( OposErrorCode    .InvalidPrintingParam, Resources.OposErrorCodeInvalidPrintingParam );
            AddEnumItem ( OposErrorCode    .PrintingModuleError, Resources.OposErrorCodePrintingModuleError );
            AddEnumItem ( OposErrorCode    .NoTicketInserted, Resources.OposErrorCodeNoTicketInserted );

                // These printing status members are registered the same way.
                // PrintingNoTicketInserted below is a different member from NoTicketInserted
                // above, and each is given its own resource text.
                AddEnumItem ( OposErrorCode.PrintingNoError,     Resources.OposErrorCodePrintingNoError );
                AddEnumItem ( OposErrorCode.PrintingError,       Resources.OposErrorCodePrintingError );
                AddEnumItem ( OposErrorCode.ThermoHeadOverheated, Resources.OposErrorCodeThermoHeadOverheated );
                AddEnumItem ( OposErrorCode.WrongLcaVersion,     Resources.OposErrorCodeWrongLcaVersion );
                AddEnumItem ( OposErrorCode.ThermoHeadWarmingUp, Resources.OposErrorCodeThermoHeadWarmingUp );
                // Last registration in the block. After it the constructor returns, so Count now
                // reflects every pair added above.
                AddEnumItem ( OposErrorCode.PrintingNoTicketInserted, Resources.OposErrorCodePrintingNoTicketInserted );
        }
    }
}
