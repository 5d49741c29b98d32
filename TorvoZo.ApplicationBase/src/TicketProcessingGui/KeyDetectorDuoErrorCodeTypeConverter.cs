/*
 * Registers a display text for each listed KeyDetectorDuoErrorCode member with the
 * LocalizedEnumConverter base, in the constructor and only while Count is zero. Unlike the other
 * converters here, the texts do not follow the enum's own name: most come from resources prefixed
 * OposErrorCode, two come from resources prefixed Bll4ErrorCode, and one is a literal English
 * string. Several member names carry a numeric suffix, such as InvalidCommand2 or
 * CodingModuleError3, and each of those gets its own resource instead of sharing the unsuffixed
 * one.
 */
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common;

namespace TorvoZo.ApplicationBase.TicketProcessingGui
{
	public class KeyDetectorDuoErrorCodeTypeConverter : LocalizedEnumConverter<KeyDetectorDuoErrorCode>
	{
        public KeyDetectorDuoErrorCodeTypeConverter()
        {
            // With Count above zero nothing is registered; otherwise all 41 calls below run.
            if (Count == 0)
			{
				// NoError is registered like the failure codes, so a success value also has a
				// text.
				AddEnumItem(KeyDetectorDuoErrorCode.NoError, Properties.Resources.OposErrorCodeNoError);
				AddEnumItem(KeyDetectorDuoErrorCode.WriteError, Properties.Resources.OposErrorCodeWriteError);
				// Resource names do not always match member names: InvalidApplicationNumber uses
				// OposErrorCodeInvalidApplicationNr and InvalidCompanyNumber uses
				// OposErrorCodeInvalidCompanyNr, so searching the resources for the member name
				// will not find these texts.
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidApplicationNumber, Properties.Resources.OposErrorCodeInvalidApplicationNr);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidCompanyNumber, Properties.Resources.OposErrorCodeInvalidCompanyNr);
				AddEnumItem(KeyDetectorDuoErrorCode.ReadWriteTimeout, Properties.Resources.OposErrorCodeReadWriteTimeout);
				AddEnumItem(KeyDetectorDuoErrorCode.OutOfMemory, Properties.Resources.OposErrorCodeOutOfMemory);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidWriteData, Properties.Resources.OposErrorCodeInvalidWriteData);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidLayer, Properties.Resources.OposErrorCodeInvalidLayer);
				AddEnumItem(KeyDetectorDuoErrorCode.ReadDeleteTimeout, Properties.Resources.OposErrorCodeReadDeleteTimeout);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidPassword, Properties.Resources.OposErrorCodeInvalidPassword);
				// InvalidCommand2 is paired with OposErrorCodeInvalidCommand2, separate from the
				// InvalidCommand entry further down, so the two codes can show different texts.
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidCommand2, Properties.Resources.OposErrorCodeInvalidCommand2);
				AddEnumItem(KeyDetectorDuoErrorCode.SaveConfigurationError, Properties.Resources.OposErrorCodeSaveConfigurationError);
				AddEnumItem(KeyDetectorDuoErrorCode.ReadError, Properties.Resources.OposErrorCodeReadError);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidParam, Properties.Resources.OposErrorCodeInvalidParam);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidSetupParam, Properties.Resources.OposErrorCodeInvalidSetupParam);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidSetupValue, Properties.Resources.OposErrorCodeInvalidSetupValue);
				AddEnumItem(KeyDetectorDuoErrorCode.AccessDenied, Properties.Resources.OposErrorCodeAccessDenied);
				AddEnumItem(KeyDetectorDuoErrorCode.FlashMemoryError, Properties.Resources.OposErrorCodeFlashMemoryError);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidLayerNumber, Properties.Resources.OposErrorCodeInvalidLayerNumber);
				AddEnumItem(KeyDetectorDuoErrorCode.ReadLayerAccessDenied, Properties.Resources.OposErrorCodeReadLayerAccessDenied);
				AddEnumItem(KeyDetectorDuoErrorCode.CodingModuleError, Properties.Resources.OposErrorCodeCodingModuleError);
				// CodingModuleError2 and CodingModuleError3 each have their own resource entry
				// next to CodingModuleError.
				AddEnumItem(KeyDetectorDuoErrorCode.CodingModuleError2, Properties.Resources.OposErrorCodeCodingModuleError2);
				AddEnumItem(KeyDetectorDuoErrorCode.CodingModuleError3, Properties.Resources.OposErrorCodeCodingModuleError3);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidDate, Properties.Resources.OposErrorCodeInvalidDate);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidLayerNumber2, Properties.Resources.OposErrorCodeInvalidLayerNumber2);
				AddEnumItem(KeyDetectorDuoErrorCode.LayerDataExpected, Properties.Resources.OposErrorCodeLayerDataExpected);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidLayerData, Properties.Resources.OposErrorCodeInvalidLayerData);
				AddEnumItem(KeyDetectorDuoErrorCode.LayerWriteError, Properties.Resources.OposErrorCodeLayerWriteError);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidCommand, Properties.Resources.OposErrorCodeInvalidCommand);
				AddEnumItem(KeyDetectorDuoErrorCode.WriteLayerAccessDenied, Properties.Resources.OposErrorCodeWriteLayerAccessDenied);
				AddEnumItem(KeyDetectorDuoErrorCode.DirectoryCreateLayerError, Properties.Resources.OposErrorCodeDirectoryCreateLayerError);
				AddEnumItem(KeyDetectorDuoErrorCode.DeleteLayerAccessDenied, Properties.Resources.OposErrorCodeDeleteLayerAccessDenied);
				AddEnumItem(KeyDetectorDuoErrorCode.DeleteLayerAccessDenied2, Properties.Resources.OposErrorCodeDeleteLayerAccessDenied2);
				AddEnumItem(KeyDetectorDuoErrorCode.DirectoryDeleteLayerError, Properties.Resources.OposErrorCodeDirectoryDeleteLayerError);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidLayerData2, Properties.Resources.OposErrorCodeInvalidLayerData2);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidTimeInWCommand, Properties.Resources.OposErrorCodeInvalidTimeInWCommand);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidDateInWCommand, Properties.Resources.OposErrorCodeInvalidDateInWCommand);
				AddEnumItem(KeyDetectorDuoErrorCode.LayerAlreadyExists, Properties.Resources.OposErrorCodeLayerAlreadyExists);
				// This pair passes a fixed English text instead of a resource property, so its
				// display text stays the same whatever resource culture is active.
				AddEnumItem(KeyDetectorDuoErrorCode.PermissionTableDamaged, "Permission table damaged");
				// The last two entries take their texts from Bll4ErrorCode resources rather than
				// OposErrorCode ones; any change to those two resources also changes what this
				// converter shows for these members.
				AddEnumItem(KeyDetectorDuoErrorCode.DataVerificationError, Properties.Resources.Bll4ErrorCodeDataVerificationError);
				AddEnumItem(KeyDetectorDuoErrorCode.InvalidExpirationDate, Properties.Resources.Bll4ErrorCodeInvalidExpirationDate);
			}
        }
    }
}
