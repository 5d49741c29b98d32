/*
 * Fills a localized enum converter with one display text per Bll4ErrorCode value, so that a
 * Bll4ErrorCode can be shown to the user in the current language. The constructor pairs each
 * listed value with a string from the project's resource class. The lookup and conversion
 * themselves happen in the LocalizedEnumConverter base class. Thirty values are registered, all
 * inside the count check.
 */
namespace TorvoZo.ApplicationBase.TicketProcessingGui
{
    /// <summary>
    /// Localized converter for Bll4ErrorCode.
    /// </summary>
    public class Bll4ErrorCodeTypeConverter : TorvoZo.Oss.Common.LocalizedEnumConverter<TorvoZo.Oss.Devices.Bll4ErrorCode>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Bll4ErrorCodeTypeConverter()
        {
            // Registration runs only while Count is zero. If Count is already above zero, the
            // whole block is skipped, so entries present before this constructor runs are never
            // added a second time. It also means a list holding only some of these values is not
            // completed here.
            if (this.Count == 0)
            {
                // Each call links one enum value to the resource text named Bll4ErrorCode followed
                // by that value's exact member name. The text is read from the resources when this
                // line runs, so it follows the resource culture in effect at construction.
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.NoError, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeNoError);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.WriteError, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeWriteError);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.OutOfMemory, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeOutOfMemory);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidWriteData, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidWriteData);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidAddress, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidAddress);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.ReadError, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeReadError);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidParam, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidParam);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.AccessDenied, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeAccessDenied);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidLayerNumber, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidLayerNumber);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.CodingModuleError, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeCodingModuleError);
                // The resource key keeps the member's capitalization as written, here
                // Bll4ErrorCodeFRAMReadWriteError. Both the member and the resource entry are
                // referenced as symbols, so renaming either one breaks this line at compile time.
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.FRAMReadWriteError, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeFRAMReadWriteError);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidDate, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidDate);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.NoSecureTag, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeNoSecureTag);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.NoConvenientTag, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeNoConvenientTag);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.SignatureError, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeSignatureError);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.LoginError, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeLoginError);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidCommand, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidCommand);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.WriteLayerAccessDenied, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeWriteLayerAccessDenied);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.LayerAlreadyExists, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeLayerAlreadyExists);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidBlockNumber, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidBlockNumber);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.BllLockedError, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeBllLockedError);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.DataVerificationError, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeDataVerificationError);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidExpirationDate, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidExpirationDate);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidFormat, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidFormat);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidDataMedium, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidDataMedium);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidReaderUnit, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidReaderUnit);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.LegicModuleNoResponse, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeLegicModuleNoResponse);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.InvalidPollingInterval, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeInvalidPollingInterval);
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.NoMoreLayerData, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeNoMoreLayerData);
                // This is the last of the thirty registrations. A value added to Bll4ErrorCode
                // needs its own call and resource string inside this guarded block. Placed outside
                // the block, it would be added on every construction, even when the list is
                // already filled.
                base.AddEnumItem(TorvoZo.Oss.Devices.Bll4ErrorCode.DeleteImpossible, TorvoZo.ApplicationBase.Properties.Resources.Bll4ErrorCodeDeleteImpossible);
            }
        }
    }
}
