using GBasic;

namespace GDevice
{
    /// <summary>
    /// Gives the device library object; every instance gives the same one.
    /// </summary>
    public class GDevGlobal
    {
        private static readonly GGDevice _gdev = new GGDevice();

        public GGDevice GDev
        {
            get { return _gdev; }
        }
    }

    /// <summary>
    /// The device library, the host of the display and printer drivers: it needs the
    /// installation's folders (GBasic), which it finds on first Init.
    /// </summary>
    public class GGDevice
    {
        public bool Init()
        {
            GGBasic gb = new GBGlobal().GB;
            if (string.IsNullOrEmpty(gb.GLocalPath))
                return gb.Init(false);
            return true;
        }

        /// <summary>
        /// A keycard's serial number in check-digit form: "chip-serial-check", the check being
        /// the Luhn digit of the chip number and serial number together.
        /// </summary>
        public static string MakeSerialNumberWithCheckDigit(GDeclaration.EChipType chipType, string serialNumber)
        {
            string chip = ((int)chipType).ToString(System.Globalization.CultureInfo.InvariantCulture);
            string withKey = GGBasic.FormatSerialNumberWithLuhnKey(chip + serialNumber, false);
            return chip + "-" + serialNumber + "-" + withKey.Substring(withKey.Length - 1);
        }
    }
}
