/*
 * Gives each Co460ReadErrorCode value a localized display text by registering six value and
 * resource pairs with the LocalizedEnumConverter base, which does the actual conversion.
 */
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;

namespace TorvoZo.ApplicationBase.TicketProcessingGui
{
    /// <summary>
    /// Localized converter for CO460 read data carrier error code
    /// </summary>
    public class Co460ReadDataCarrierErrorCodeTypeConverter : LocalizedEnumConverter<Co460ReadErrorCode>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Co460ReadDataCarrierErrorCodeTypeConverter()
        {
            // The block is skipped when Count already reports entries, so existing entries are not
            // registered twice.
            if (this.Count == 0)
            {
                // Resource keys are Co460ReadErrorCode plus the member name, exactly as it is
                // spelled in the enum.
                base.AddEnumItem(Co460ReadErrorCode.NoError, TorvoZo.ApplicationBase.Properties.Resources.Co460ReadErrorCodeNoError);
                base.AddEnumItem(Co460ReadErrorCode.NoMagnetStripe, TorvoZo.ApplicationBase.Properties.Resources.Co460ReadErrorCodeNoMagnetStripe);
                base.AddEnumItem(Co460ReadErrorCode.NoCoding, TorvoZo.ApplicationBase.Properties.Resources.Co460ReadErrorCodeNoCoding);
                base.AddEnumItem(Co460ReadErrorCode.ChecksumError, TorvoZo.ApplicationBase.Properties.Resources.Co460ReadErrorCodeChecksumError);
                base.AddEnumItem(Co460ReadErrorCode.SychnronizationError, TorvoZo.ApplicationBase.Properties.Resources.Co460ReadErrorCodeSychnronizationError);
                base.AddEnumItem(Co460ReadErrorCode.NoBllTicket, TorvoZo.ApplicationBase.Properties.Resources.Co460ReadErrorCodeNoBllTicket);
            }
        }
    }
}
