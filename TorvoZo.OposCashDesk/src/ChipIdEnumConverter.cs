using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Written from its caller (ConfiguratorCtrl's chip list): the shared converter of a ChipId to
    /// the text shown. No localized chip names exist in the resources, so each ChipId shows its
    /// member name.
    /// </summary>
    public class ChipIdEnumConverter : LocalizedEnumConverter<ChipId>
    {
        private static ChipIdEnumConverter _instance;

        public static ChipIdEnumConverter Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ChipIdEnumConverter();
                }
                return _instance;
            }
        }
    }
}
