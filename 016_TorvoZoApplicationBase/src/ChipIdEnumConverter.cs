// Written from its caller (029 ConfiguratorCtrl: ChipIdEnumConverter.Instance.ConvertToString(chipId)),
// in the form of its sibling converters here. The resources hold no chip id labels, so every value
// shows its enum name (LocalizedEnumConverter's fallback).
namespace TorvoZo.ApplicationBase
{
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Common.Identifications;

    /// <summary>
    /// Converts ChipId values to the text shown in the chip id lists.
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
